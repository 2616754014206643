/*
 * One numbered spot on the keno board. createBall places the ball by grid cell and adds four
 * children in a fixed order: background sprite, number label, inner ball sprite, slot letter.
 * showSelected, showUnselected and markDrawn read them back by index 0 to 3, so createBall must
 * run first and that order must not change. The flat blue and red textures are built once for all
 * balls, guarded by a static flag.
 */
using System;
using UnityEngine;

public class KenoBall : FContainer {
	public float ballOffset;
	public float ballWidth;
	private bool showFlat;
	public string label = "A";
	
	private static bool texturesCreated = false;

	public KenoBall() {
		showFlat = false;
		
		if ( !texturesCreated ) {
			CItem blueMaker; 

			blueMaker = new CItem ();
			Texture2D kenoFlatBlue = blueMaker.framedBox (264, 264, 0, 0, 229);
	    	Futile.atlasManager.LoadAtlasFromTexture ("kenoFlatBlue", kenoFlatBlue);
	    	
			CItem redMaker = new CItem ();
			Texture2D kenoFlatRed = redMaker.framedBox (264, 264, 229, 0, 0);
			Futile.atlasManager.LoadAtlasFromTexture ("kenoFlatRed", kenoFlatRed);
	    	
	    	texturesCreated = true;
		}
	}
	
	public int createBall(int column, int row) {
		// Rows count upward and columns rightward, giving index (7 - row) * 10 + column. Row 7,
		// column 0 is index 0, shown as 1; row 0, column 9 is index 79, shown as 80. Rows 0 to 7
		// and columns 0 to 9 cover the card's 80 spots.
		int number = (8 - row) * 10;
		number += column;
		number -= 10;

		int spotIndex = number;
		
		number++;
		
		FSprite whiteblue = new FSprite("whiteblue");
		whiteblue.SetAnchor (new Vector2(0.5f, 0.5f));
		// ballWidth and ballOffset must be set before this call.
		whiteblue.width = ballWidth;
		whiteblue.height = ballWidth;
		whiteblue.x = 0;
		whiteblue.y = 0;
		x = column * whiteblue.width + whiteblue.width / 2;
		y = row * whiteblue.height + (whiteblue.height / 2);
		// The upper four rows, numbers 1 to 40, are shifted up by ballOffset, leaving a gap
		// between the board's halves.
		if ( row > 3 ) {
			y += ballOffset;
		}

		AddChild(whiteblue);

		FLabel labelStroke = new FLabel("HelveticaStroke", String.Empty + number);
		labelStroke.SetAnchor (new Vector2(0.46f, 0.6f));		// rise the number up
		labelStroke.x = whiteblue.x;
		labelStroke.y = whiteblue.y;
		// Scales the text so its height is 65% of the ball's.
		float scaleText = whiteblue.height / labelStroke.textRect.height;
		labelStroke.scaleX = scaleText * 0.65f;
		labelStroke.scaleY = scaleText * 0.65f;
		labelStroke.color = new Color(1, 1, 1);

		AddChild(labelStroke);
		
		FSprite whiteball = new FSprite("whiteball");
		whiteball.SetAnchor (new Vector2(0.5f, 0.5f));
		whiteball.width = ballWidth * 0.8f;
		whiteball.height = ballWidth * 0.8f;
		whiteball.x = whiteblue.x;
		whiteball.y = whiteblue.y;
		AddChild(whiteball);
		
		FLabel slotLabel = new FLabel("HelveticaStroke", label);
		slotLabel.SetAnchor (new Vector2(0.46f, 0.6f));		// rise the number up
		slotLabel.x = whiteblue.x;
		slotLabel.y = whiteblue.y;
		scaleText = whiteblue.height / slotLabel.textRect.height;
		slotLabel.scaleX = scaleText * 0.65f;
		slotLabel.scaleY = scaleText * 0.65f;
		slotLabel.color = new Color(0, 0, 1);

		slotLabel.isVisible = false;
		AddChild(slotLabel);
		
		return spotIndex;
	}
	
	public void refresh() {
		if ( showFlat ) {
			showSelected();
		} else {
			showUnselected();
		}
	}
	
	public void showSelected() {
		FSprite whiteblue = (FSprite)GetChildAt(0);
		FLabel labelStroke = (FLabel)GetChildAt(1);
		FSprite whiteball = (FSprite)GetChildAt(2);
		FLabel slotLabel = (FLabel)GetChildAt(3);
	
		showFlat = true;
		
		whiteblue.SetElementByName ("kenoFlatBlue");
		labelStroke.isVisible = false;
		whiteball.isVisible = true;
		slotLabel.isVisible = true;
		// The letter comes from label, which must hold the spot's slot before this call.
		slotLabel.text = label;

		slotLabel.color = new Color(0, 0, 1);
	}
	
	public void showUnselected() {
		FSprite whiteblue = (FSprite)GetChildAt(0);
		FLabel labelStroke = (FLabel)GetChildAt(1);
		FSprite whiteball = (FSprite)GetChildAt(2);
		FLabel slotLabel = (FLabel)GetChildAt(3);
	
		showFlat = false;

		whiteblue.SetElementByName ("whiteblue");
		labelStroke.isVisible = true;
		labelStroke.color = new Color(1, 1, 0);
		whiteball.isVisible = false;
		slotLabel.isVisible = false;
		slotLabel.text = "X";		// X
		slotLabel.color = new Color(0, 0, 1);
	}

	// ---------------- user action ----------------

	public void toggle() {
		if ( !showFlat ) {
			showSelected();
		} else {
			showUnselected();
		}
	}

	public void onTouch() {
		toggle();

		UtilsAudio.play_effect ("snd_ball");
		
		bounce();
	}

	public bool markDrawn() {
		FSprite whiteblue = (FSprite)GetChildAt(0);
		FLabel labelStroke = (FLabel)GetChildAt(1);
		FSprite whiteball = (FSprite)GetChildAt(2);
		FLabel slotLabel = (FLabel)GetChildAt(3);

		bool result = false;
		// A drawn number always turns red. Only a selected spot also plays the hit sound, bounces,
		// turns its letter red and reports true.
		if ( showFlat ) {
			UtilsAudio.play_effect ("snd_got");
			whiteblue.SetElementByName ("kenoFlatRed");		// red
			bounce();
 			result = true;
			slotLabel.color = new Color(1, 0, 0);
		} else {
			whiteblue.SetElementByName ("kenoFlatRed");
		}

		return result;
	}

	public void bounce() {
		// Brought to the front so the enlarged ball draws over its neighbours, then tweened from
		// 1.5 back to 1 over 0.2 seconds with a bounce-out ease.
		MoveToFront();
		this.scale = 1.5f;
        Go.to(this, 0.2f, new TweenConfig().floatProp("scale", 1f).setEaseType(EaseType.BounceOut));
	}
}
