/*
 * Holds one keno card: which of the 80 spots are picked, the bet, and three groups A, B and C of
 * up to three spot indexes each, where -1 marks an empty entry. All of this is saved and loaded as
 * a MiniJSON text file. Spot flags and group entries are kept apart, so callers toggle a spot and
 * add or remove its group entry themselves. The isInSlot checks require both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class KenoCard {
	/// <summary>
	/// Size of each group. Every slot array and the save keys SLOT_A_0 to SLOT_A_2 follow it.
	/// </summary>
	private int slotCount = 3;		// 3-jacks

	public int bet;
	private bool marked;
	private string filePath;

	public bool[] spots = new bool[80];
	public int[] slotA;
	public int[] slotB;
	public int[] slotC;
	
	public KenoCard() {
		bet = 1;
		marked = false;
		clearSpots();
		
		// Default file. setCardFile replaces it and must be called before load or save to give
		// each card its own file.
		filePath = Application.persistentDataPath + "/kenoCard.txt";

		spots = new bool[80];
		clearSpots();

		slotA = new int[slotCount];
		slotB = new int[slotCount];
		slotC = new int[slotCount];
		for ( int i = 0; i < slotCount; i++ ) {
			slotA[i] = -1;
			slotB[i] = -1;
			slotC[i] = -1;
		}
	}

	/// <summary>
	/// Scans position by position, so at the same position A wins over B and B over C. "X" means
	/// the spot is in no group.
	/// </summary>
	public string getSlot(int spot) {
		for ( int i = 0; i < slotCount; i++ ) {
			if ( slotA[i] == spot ) {
				return "A";
			}
			if ( slotB[i] == spot ) {
				return "B";
			}
			if ( slotC[i] == spot ) {
				return "C";
			}
		}
		return "X";
	}

	public void logSlots() {
		string str = String.Empty;

		str += "----------- A : ";
		int i;
		int jackInSlotA;
		for ( i = 0; i < slotCount; i++ ) {
			jackInSlotA = slotA[i];
			str += "[" + i + "] = " + jackInSlotA + "  ";
		}
		str += "\n";
		Debug.Log (str);

		str = String.Empty;
		str += "----------- B : ";
		int k;
		int jackInSlotB;
		for ( k = 0; k < slotCount; k++ ) {
			jackInSlotB = slotB[k];
			str += "[" + k + "] = " + jackInSlotB + "  ";
		}
		str += "\n";
		Debug.Log (str);
		
		str = String.Empty;
		str += "----------- C : ";
		int o;
		int jackInSlotC;
		for ( o = 0; o < slotCount; o++ ) {
			jackInSlotC = slotC[o];
			str += "[" + o + "] = " + jackInSlotC + "  ";
		}
		str += "\n";
		Debug.Log (str);
	}
	
	/// <summary>
	/// Clears only the first matching entry. An unknown group name, or a spot not in the group,
	/// changes nothing.
	/// </summary>
	public void removeFromSlot(int spot, string slot) {
		if ( slot == "A" ) {
			for ( int i = 0; i < slotCount; i++ ) {
				int v = slotA[i];
				if ( v == spot ) {
					slotA[i] = -1;
					return;
				}
			}
		}

		if ( slot == "B" ) {
			for ( int i = 0; i < slotCount; i++ ) {
				int v = slotB[i];
				if ( v == spot ) {
					slotB[i] = -1;
					return;
				}
			}
		}

		if ( slot == "C" ) {
			for ( int i = 0; i < slotCount; i++ ) {
				int v = slotC[i];
				if ( v == spot ) {
					slotC[i] = -1;
					return;
				}
			}
		}
	}

	/// <summary>
	/// Fills the first -1 entry. A full group or an unknown name drops the spot silently, so check
	/// getFreeSlot first.
	/// </summary>
	public void addToSlot(int spot, string slot) {
		if ( slot == "A" ) {
			for ( int i = 0; i < slotCount; i++ ) {
				int v = slotA[i];
				if ( v == -1 ) {
					slotA[i] = spot;
					return;
				}
			}
		}
		
		if ( slot == "B" ) {
			for ( int i = 0; i < slotCount; i++ ) {
				int v = slotB[i];
				if ( v == -1 ) {
					slotB[i] = spot;
					return;
				}
			}
		}
		
		if ( slot == "C" ) {
			for ( int i = 0; i < slotCount; i++ ) {
				int v = slotC[i];
				if ( v == -1 ) {
					slotC[i] = spot;
					return;
				}
			}
		}
	}

	/// <summary>
	/// Picks the first group, in order A, B, C, that has an empty entry. With A full and one -1 in
	/// B it returns "B"; "Z" means all nine entries are used.
	/// </summary>
	public string getFreeSlot() {
		int countA = 0;
		int countB = 0;
		int countC = 0;
		for ( int i = 0; i < slotCount; i++ ) {
			if ( slotA[i] != -1 ) {
				countA++;
			}
			if ( slotB[i] != -1 ) {
				countB++;
			}
			if ( slotC[i] != -1 ) {
				countC++;
			}
		}
		if ( countA < slotCount ) {
			return "A";
		}
		if ( countB < slotCount ) {
			return "B";
		}
		if ( countC < slotCount ) {
			return "C";
		}
		return "Z";		// none available
	}

	public bool isSpotSelected(int spot) {
		return spots[spot];
	}
	
	public bool isInSlotA(int spot) {
		// The spot must be 0 to 79 or the array access throws. An unpicked spot is never reported
		// in a group, even if an entry still holds it.
		if (!spots[spot] ) {
			return false;
		}
		for ( int i = 0; i < slotCount; i++ ) {
			if ( slotA[i] == spot ) {
				return true;
			}
		}
	
		return false;
	}

	public bool isInSlotB(int spot) {
		if (!spots[spot] ) {
			return false;
		}
		for ( int i = 0; i < slotCount; i++ ) {
			if ( slotB[i] == spot ) {
				return true;
			}
		}
		
		return false;
	}

	public bool isInSlotC(int spot) {
		if (!spots[spot] ) {
			return false;
		}
		for ( int i = 0; i < slotCount; i++ ) {
			if ( slotC[i] == spot ) {
				return true;
			}
		}
		
		return false;
	}

	public void toggleSpot(int spot) {		// toggle
		if ( spots[spot] ) {
			spots[spot] = false;
		} else {
			spots[spot] = true;
		}
	}
	
	public void clearSpot(int spot) {
		spots[spot] = false;
	}
	
	public int countSpots() {
		int count = 0;
		for ( int i = 0; i < 80; i++ ) {
			if ( spots[i] ) {
				count++;
			}
		}
		return count;
	}
	
	public void setCardFile(int number) {
		filePath = Application.persistentDataPath + "/kenoCard" + number + ".txt";
	}
	
	public bool isMarked() {
		return marked;
	}
	
	public void clearSpots() {
		for ( int i = 0; i < 80; i++ ) {
			spots[i] = false;
		}
	}
	
	public void setBet(int number) {
		bet = number;
	}

	public int raiseBet() {
		bet++;
		// Capped at 70, so raising from 70 leaves 70.
		if ( bet > 70 ) {
			bet = 70;
		}

		return bet;
	}

	public void mark() {
		marked = true;
	}
 
	public void load() {
		if ( Application.isWebPlayer ) {
			return;
		}

		// A first run writes the current state, cleared spots and empty groups, so the next load
		// finds the file.
		if (!File.Exists(filePath)) {
			save ();
			return;
		}
		
		var dict = new Dictionary<string, object>();     
		using (var sr = new StreamReader(filePath)) {
			var text = sr.ReadToEnd();
			dict = MiniJSON.Json.Deserialize(text) as Dictionary<string, object>;
			sr.Close ();
		}
		for ( int i = 0; i < 80; i++ ) {
			// Every key written by save must be present, or the lookup throws
			// KeyNotFoundException. Spot values must be JSON booleans for the cast to succeed.
			bool spotI = (bool)dict["SPOT" + i];
			spots[i] = spotI;
		}
		
		for ( int i = 0; i < slotCount; i++ ) {
			string key_jackInSlotA = dict["SLOT_A_" + i].ToString();
			string key_jackInSlotB = dict["SLOT_B_" + i].ToString();
			string key_jackInSlotC = dict["SLOT_C_" + i].ToString();
			
			// Going through ToString and Convert.ToInt32 accepts whatever numeric type the parser
			// boxed.
			int jackInSlotA = Convert.ToInt32(key_jackInSlotA);
			int jackInSlotB = Convert.ToInt32(key_jackInSlotB);
			int jackInSlotC = Convert.ToInt32(key_jackInSlotC);
			
			slotA[i] = jackInSlotA;
			slotB[i] = jackInSlotB;
			slotC[i] = jackInSlotC;
		}
	}
	
	public void save() {
		if ( Application.isWebPlayer ) {
			return;
		}
		
		var dict = new Dictionary<string, object>();

		for ( int i = 0; i < 80; i++ ) {
			dict.Add ("SPOT" + i, spots[i]);
		}

		for ( int i = 0; i < slotCount; i++ ) {
			dict.Add ("SLOT_A_" + i, slotA[i]);
			dict.Add ("SLOT_B_" + i, slotB[i]);
			dict.Add ("SLOT_C_" + i, slotC[i]);
		}
		
		var text = MiniJSON.Json.Serialize(dict);
		using (var sw = new StreamWriter(filePath)) {
			sw.WriteLine(text);
			sw.Close ();
		}
	}
}
