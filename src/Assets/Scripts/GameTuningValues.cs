/*
 * Keeps a fixed set of numeric game tuning parameters in the inherited values map, one string key
 * each: seven chip amounts, a group of int and double adjustment constants, and an ELOG integer.
 * Every parameter gets the same group of accessors. The setter writes the key, the getter converts
 * whatever object sits under that key back to int or double, the modifier adds a delta by calling
 * the getter and then the setter, and the default method calls the setter with a constant.
 * setAllDefaultValues writes all twenty-three defaults, so once it has run every getter finds its
 * key. printAllValues walks the same list through the print methods.
 */
using System;


/// <summary>
/// All state lives in the values map inherited from JsonStore; this class declares no fields and
/// only reads and writes entries of that map.
/// </summary>
public class GameTuningValues : JsonStore
{
    /// <summary>
    /// Writes no keys; the tuning entries exist only after setAllDefaultValues or the individual
    /// setters have run against the inherited map.
    /// </summary>
    public GameTuningValues() : base()
    {}

    /*------CHIPS 1 -----*/
    public void setVialChips(int newValue)
    {
        // The key literal is repeated in getVialChips; the two strings must stay identical or
        // reads and writes hit different entries.
        string key = "VIAL_CHIPS_1";
        // Assigning through the indexer replaces any earlier value under the key, so each
        // parameter holds one value at a time.
        values[key] =  newValue;
    }
    public int getVialChips()
    {
        string key = "VIAL_CHIPS_1";
        // defaultVialChips, called by setAllDefaultValues, writes this key, so running the
        // defaults first guarantees the lookup has something to read.
        object stored = values[key];
        // Convert.ToInt32 turns whatever numeric object is stored into an int, whether that is an
        // int from the setter or a long or double placed some other way. A null gives 0, and a
        // fractional value rounds to nearest with ties to even, so 2.5 becomes 2 and 3.5 becomes
        // 4. A value outside the int range throws OverflowException.
        int value = Convert.ToInt32(stored);
        return value;
    }
    public void modifyVialChips(int modifyValue)
    {
        // Read-add-write through the getter and setter: starting from the default 250,
        // modifyVialChips(-50) stores 200 and a following modifyVialChips(100) stores 300. Nothing
        // clamps the result, so it can go negative, and int addition wraps on overflow unless the
        // build checks arithmetic.
        int value = getVialChips();
        value += modifyValue;
        setVialChips(value);
    }
    public void defaultVialChips()
    {
        // 250 is the first of the seven chip defaults, which rise 250, 700, 2000, 5000, 15000,
        // 75000 and 200000 through the keys numbered 1 to 7.
        setVialChips(250);
    }
    
    public void printVialChips()
    {    
        int cache = getVialChips();
    }


    /*-----CHIPS 2-----*/
    public void setPouchChips(int newValue)
    {
        // Same set, get, modify and default pattern as the first chip entry, under its own key;
        // each block is self-contained, so copying one means changing the key in both the setter
        // and the getter.
        string key = "POUCH_CHIPS_2";
        values[key] =  newValue;
    }
    public int getPouchChips()
    {
        string key = "POUCH_CHIPS_2";
        object stored = values[key];
        int value = Convert.ToInt32(stored);
        return value;
    }
    public void modifyPouchChips(int modifyValue)
    {
        int value = getPouchChips();
        value += modifyValue;
        setPouchChips(value);
    }
    public void defaultPouchChips()
    {
        // 700 is the second chip default; setAllDefaultValues writes it right after the 250 of the
        // first entry, though the order has no effect because every default writes a different
        // key.
        setPouchChips(700);
    }
    
    public void printPouchChips()
    {    
        int cache = getPouchChips();
    }


    /*-----CHIPS 3-----*/
    public void setCanChips(int newValue)
    {
        // Keys end in the same number as their block, 3 here, giving seven distinct chip keys from
        // VIAL_CHIPS_1 to TON_CHIPS_7.
        string key = "CAN_CHIPS_3";
        values[key] =  newValue;
    }
    public int getCanChips()
    {
        string key = "CAN_CHIPS_3";
        object stored = values[key];
        int value = Convert.ToInt32(stored);
        return value;
    }
    public void modifyCanChips(int modifyValue)
    {
        int value = getCanChips();
        value += modifyValue;
        setCanChips(value);
    }
    public void defaultCanChips()
    {
        // Every chip default is a whole number, so getCanChips converts it back without rounding.
        setCanChips(2000);
    }
    
    public void printCanChips()
    {    
        int cache = getCanChips();
    }


    /*-----CHIPS 4-----*/
    public void setBottleChips(int newValue)
    {
        string key = "BOTTLE_CHIPS_4";
        values[key] =  newValue;
    }
    public int getBottleChips()
    {
        string key = "BOTTLE_CHIPS_4";
        object stored = values[key];
        int value = Convert.ToInt32(stored);
        return value;
    }
    public void modifyBottleChips(int modifyValue)
    {
        int value = getBottleChips();
        value += modifyValue;
        setBottleChips(value);
    }
    public void defaultBottleChips()
    {
        setBottleChips(5000);
    }
    
    public void printBottleChips()
    {    
        int cache = getBottleChips();
    }


    /*-----CHIPS 5-----*/
    public void setJarChips(int newValue)
    {
        string key = "JAR_CHIPS_5";
        values[key] =  newValue;
    }
    public int getJarChips()
    {
        string key = "JAR_CHIPS_5";
        object stored = values[key];
        int value = Convert.ToInt32(stored);
        return value;
    }
    public void modifyJarChips(int modifyValue)
    {
        int value = getJarChips();
        value += modifyValue;
        setJarChips(value);
    }
    public void defaultJarChips()
    {
        setJarChips(15000);
    }
    
    public void printJarChips()
    {    
        int cache = getJarChips();
    }


    /*-----CHIPS 6-----*/
    public void setPileChips(int newValue)
    {
        string key = "PILE_CHIPS_6";
        values[key] =  newValue;
    }
    public int getPileChips()
    {
        string key = "PILE_CHIPS_6";
        object stored = values[key];
        int value = Convert.ToInt32(stored);
        return value;
    }
    public void modifyPileChips(int modifyValue)
    {
        int value = getPileChips();
        value += modifyValue;
        setPileChips(value);
    }
    public void defaultPileChips()
    {
        setPileChips(75000);
    }
    
    public void printPileChips()
    {    
        int cache = getPileChips();
    }


    /*-----CHIPS 7-----*/
    public void setTonChips(int newValue)
    {
        string key = "TON_CHIPS_7";
        values[key] =  newValue;
    }
    public int getTonChips()
    {
        string key = "TON_CHIPS_7";
        object stored = values[key];
        int value = Convert.ToInt32(stored);
        return value;
    }
    public void modifyTonChips(int modifyValue)
    {
        int value = getTonChips();
        value += modifyValue;
        setTonChips(value);
    }
    public void defaultTonChips()
    {
        // 200000 is the largest chip default and still far below int.MaxValue (2147483647), so
        // only a delta of roughly 2.1 billion would wrap it.
        setTonChips(200000);
    }
    
    public void printTonChips()
    {    
        int cache = getTonChips();
    }


    /*----- HIGH LOW -------*/
    public void setAdjHL(int newValue)
    {
        // ADJ_HL is stored and read as an int like the chip keys, so modifyAdjHL only takes
        // whole-number deltas: from the default 100, modifyAdjHL(-25) leaves 75.
        string key = "ADJ_HL";
        values[key] =  newValue;
    }
    public int getAdjHL()
    {
        string key = "ADJ_HL";
        object stored = values[key];
        int value = Convert.ToInt32(stored);
        return value;
    }
    public void modifyAdjHL(int modifyValue)
    {
        int value = getAdjHL();
        value += modifyValue;
        setAdjHL(value);
    }
    public void defaultAdjHL()
    {
        setAdjHL(100);
    }
    
    public void printAdjHL()
    {    
        int cache = getAdjHL();
    }


    /*-----ADJ_HV------*/
    public void setAdjHV(double newValue)
    {
        // From here to the ELOG entry the parameters are doubles; the setter takes a double, so
        // callers passing a float get it widened.
        string key = "ADJ_HV";
        values[key] =  newValue;
    }
    public double getAdjHV()
    {
        string key = "ADJ_HV";
        object stored = values[key];
        double value = Convert.ToDouble(stored);
        return value;
    }
    public void modifyAdjHV(double modifyValue)
    {
        // Same read-add-write as the int modifiers, in double arithmetic: from about 0.001,
        // modifyAdjHV(0.002) stores about 0.003, and repeated small deltas accumulate binary
        // rounding rather than landing on exact decimals.
        double value = getAdjHV();
        value += modifyValue;
        setAdjHV(value);
    }
    public void defaultAdjHV()
    {
        // 0.001f is a float literal widened to double on the way into setAdjHV, so the stored
        // value is the float nearest 0.001 (about 0.0010000000475), not the double 0.001. The same
        // applies to every f-suffixed default below except 1f, 1.5f and 0f, which are exact.
        setAdjHV(0.001f);
    }
    
    public void printAdjHV()
    {    
        double cache = getAdjHV();
    }


    /*------ADJ_SV-----*/
    public void setAdjSV(double newValue)
    {
        string key = "ADJ_SV";
        values[key] =  newValue;
    }
    public double getAdjSV()
    {
        string key = "ADJ_SV";
        object stored = values[key];
        double value = Convert.ToDouble(stored);
        return value;
    }
    public void modifyAdjSV(double modifyValue)
    {
        double value = getAdjSV();
        value += modifyValue;
        setAdjSV(value);
    }
    public void defaultAdjSV()
    {
        // Negative default; the modifier adds a signed delta, so modifyAdjSV(0.005) brings it back
        // close to 0 but not exactly, because the start value was widened from a float.
        setAdjSV(-0.005f);
    }
    
    public void printAdjSV()
    {    
        double cache = getAdjSV();
    }


    /*-----DVL_R-------*/
    public void setDvlR(double newValue)
    {
        string key = "DVL_R";
        values[key] =  newValue;
    }
    public double getDvlR()
    {
        string key = "DVL_R";
        object stored = values[key];
        double value = Convert.ToDouble(stored);
        return value;
    }
    public void modifyDvlR(double modifyValue)
    {
        double value = getDvlR();
        value += modifyValue;
        setDvlR(value);
    }
    public void defaultDvlR()
    {
        // 1f here and 1.5f in defaultGrdR are exactly representable, so those two keys start at
        // exactly 1.0 and 1.5.
        setDvlR(1f);
    }
    public void printDvlR()
    {    
        double cache = getDvlR();
    }


    /*---------DVL_S------*/
    public void setDvlS(double newValue)
    {
        string key = "DVL_S";
        values[key] =  newValue;
    }
    public double getDvlS()
    {
        string key = "DVL_S";
        object stored = values[key];
        double value = Convert.ToDouble(stored);
        return value;
    }
    public void modifyDvlS(double modifyValue)
    {
        double value = getDvlS();
        value += modifyValue;
        setDvlS(value);
    }
    public void defaultDvlS()
    {
        setDvlS(0.04f);
    }
    
    public void printDvlS()
    {    
        double cache = getDvlS();
    }


    /*-----ANG_R-------*/
    public void setAngR(double newValue)
    {
        string key = "ANG_R";
        values[key] =  newValue;
    }
    public double getAngR()
    {
        string key = "ANG_R";
        object stored = values[key];
        double value = Convert.ToDouble(stored);
        return value;
    }
    public void modifyAngR(double modifyValue)
    {
        double value = getAngR();
        value += modifyValue;
        setAngR(value);
    }
    public void defaultAngR()
    {
        setAngR(0.7f);
    }
    
    public void printAngR()
    {    
        double cache = getAngR();
    }


    /*---------ANG_S------*/
    public void setAngS(double newValue)
    {
        string key = "ANG_S";
        values[key] =  newValue;
    }
    public double getAngS()
    {
        string key = "ANG_S";
        object stored = values[key];
        double value = Convert.ToDouble(stored);
        return value;
    }
    public void modifyAngS(double modifyValue)
    {
        double value = getAngS();
        value += modifyValue;
        setAngS(value);
    }
    public void defaultAngS()
    {
        setAngS(0.09f);
    }
    
    public void printAngS()
    {    
        double cache = getAngS();
    }


    /*-----GRD_R-------*/
    public void setGrdR(double newValue)
    {
        string key = "GRD_R";
        values[key] =  newValue;
    }
    public double getGrdR()
    {
        string key = "GRD_R";
        object stored = values[key];
        double value = Convert.ToDouble(stored);
        return value;
    }
    public void modifyGrdR(double modifyValue)
    {
        double value = getGrdR();
        value += modifyValue;
        setGrdR(value);
    }
    public void defaultGrdR()
    {
        setGrdR(1.5f);
    }
    
    public void printGrdR()
    {    
        double cache = getGrdR();
    }


    /*---------GRD_S------*/
    public void setGrdS(double newValue)
    {
        string key = "GRD_S";
        values[key] =  newValue;
    }
    public double getGrdS()
    {
        string key = "GRD_S";
        object stored = values[key];
        double value = Convert.ToDouble(stored);
        return value;
    }
    public void modifyGrdS(double modifyValue)
    {
        double value = getGrdS();
        value += modifyValue;
        setGrdS(value);
    }
    public void defaultGrdS()
    {
        // The R and S keys of each pair are separate entries, so changing one never moves the
        // other.
        setGrdS(-0.02f);
    }
    
    public void printGrdS()
    {    
        double cache = getGrdS();
    }

    /*---------ADJ_BV_H-----*/
    public void setAdjBvH(double newValue)
    {
        // The _H and _S keys of this pair, and of the LAST and EG pairs that follow, are likewise
        // independent entries with their own defaults.
        string key = "ADJ_BV_H";
        values[key] =  newValue;
    }
    public double getAdjBvH()
    {
        string key = "ADJ_BV_H";
        object stored = values[key];
        double value = Convert.ToDouble(stored);
        return value;
    }
    public void modifyAdjBvH(double modifyValue)
    {
        double value = getAdjBvH();
        value += modifyValue;
        setAdjBvH(value);
    }
    public void defaultAdjBvH()
    {
        setAdjBvH(0.001f);
    }
    
    public void printAdjBvH()
    {    
        double cache = getAdjBvH();
    }


    /*----------ADJ_BV_S--------*/
    public void setAdjBvS(double newValue)
    {
        string key = "ADJ_BV_S";
        values[key] =  newValue;
    }
    public double getAdjBvS()
    {
        string key = "ADJ_BV_S";
        object stored = values[key];
        double value = Convert.ToDouble(stored);
        return value;
    }
    public void modifyAdjBvS(double modifyValue)
    {
        double value = getAdjBvS();
        value += modifyValue;
        setAdjBvS(value);
    }
    public void defaultAdjBvS()
    {
        setAdjBvS(-0.003f);
    }
    
    public void printAdjBvS()
    {    
        double cache = getAdjBvS();
    }

    /*---------ADJ_LAST_H-----*/
    public void setAdjLastH(double newValue)
    {
        string key = "ADJ_LAST_H";
        values[key] =  newValue;
    }
    public double getAdjLastH()
    {
        string key = "ADJ_LAST_H";
        object stored = values[key];
        double value = Convert.ToDouble(stored);
        return value;
    }
    public void modifyAdjLastH(double modifyValue)
    {
        double value = getAdjLastH();
        value += modifyValue;
        setAdjLastH(value);
    }
    public void defaultAdjLastH()
    {
        setAdjLastH(0.003f);
    }
    
    public void printAdjLastH()
    {    
        double cache = getAdjLastH();
    }


    /*----------ADJ_LAST_S--------*/
    public void setAdjLastS(double newValue)
    {
        string key = "ADJ_LAST_S";
        values[key] =  newValue;
    }
    public double getAdjLastS()
    {
        string key = "ADJ_LAST_S";
        object stored = values[key];
        double value = Convert.ToDouble(stored);
        return value;
    }
    public void modifyAdjLastS(double modifyValue)
    {
        double value = getAdjLastS();
        value += modifyValue;
        setAdjLastS(value);
    }
    public void defaultAdjLastS()
    {
        // -0.0014f widens to a double slightly off -0.0014, as with the other fractional float
        // defaults.
        setAdjLastS(-0.0014f);
    }
    
    public void printAdjLastS()
    {    
        double cache = getAdjLastS();
    }


    /*------ EXTRA GRAVITY ------*/
    /*---------ADJ_EG_H-----*/
    public void setAdjEgH(double newValue)
    {
        string key = "ADJ_EG_H";
        values[key] =  newValue;
    }
    public double getAdjEgH()
    {
        string key = "ADJ_EG_H";
        object stored = values[key];
        double value = Convert.ToDouble(stored);
        return value;
    }
    public void modifyAdjEgH(double modifyValue)
    {
        double value = getAdjEgH();
        value += modifyValue;
        setAdjEgH(value);
    }
    public void defaultAdjEgH()
    {
        // 0f widens to exactly 0.0, making this the only double entry whose default compares equal
        // to zero.
        setAdjEgH(0f);
    }
    
    public void printAdjEgH()
    {    
        double cache = getAdjEgH();
    }


    /*----------ADJ_EG_S--------*/
    public void setAdjEgS(double newValue)
    {
        string key = "ADJ_EG_S";
        values[key] =  newValue;
    }
    public double getAdjEgS()
    {
        string key = "ADJ_EG_S";
        object stored = values[key];
        double value = Convert.ToDouble(stored);
        return value;
    }
    public void modifyAdjEgS(double modifyValue)
    {
        double value = getAdjEgS();
        value += modifyValue;
        setAdjEgS(value);
    }
    public void defaultAdjEgS()
    {
        setAdjEgS(-0.01f);
    }
    
    public void printAdjEgS()
    {    
        double cache = getAdjEgS();
    }

    /*---------ELOG -----*/
    public void setElog(int newValue)
    {
        // ELOG goes back to int storage and is read with Convert.ToInt32 like the chip keys.
        string key = "ELOG";
        values[key] =  newValue;
    }
    public int getElog()
    {
        string key = "ELOG";
        object stored = values[key];
        int value = Convert.ToInt32(stored);
        return value;
    }
    public void modifyElog(int modifyValue)
    {
        int value = getElog();
        value += modifyValue;
        setElog(value);
    }
    public void defaultElog()
    {
        setElog(1);
    }
    
    public void printElog()
    {    
        int cache = getElog();
    }

    /// <summary>
    /// Calls each of the twenty-three default methods once. Since each writes its own key, the
    /// order doesn't matter, and afterwards every key this class reads is present with its starting
    /// value. Calling it again resets anything changed through the set or modify methods.
    /// </summary>
    public override void setAllDefaultValues()
    {
        defaultVialChips();
        defaultPouchChips();
        defaultCanChips();
        defaultBottleChips();
        defaultJarChips();
        defaultPileChips();
        defaultTonChips();
        defaultAdjHL();
        defaultAdjHV();
        defaultAdjSV();
        defaultDvlR();
        defaultDvlS();
        defaultAngR();
        defaultAngS();
        defaultGrdR();
        defaultGrdS();
        defaultAdjBvH();
        defaultAdjBvS();
        defaultAdjLastH();
        defaultAdjLastS();
        defaultAdjEgH();
        defaultAdjEgS();
        defaultElog();
    }


    /// <summary>
    /// Visits the same twenty-three entries, in the same order as setAllDefaultValues, through
    /// their print methods.
    /// </summary>
    public override void printAllValues()
    {
        printVialChips();
        printPouchChips();
        printCanChips();
        printBottleChips();
        printJarChips();
        printPileChips();
        printTonChips();
        printAdjHL();
        printAdjHV();
        printAdjSV();
        printDvlR();
        printDvlS();
        printAngR();
        printAngS();
        printGrdR();
        printGrdS();
        printAdjBvH();
        printAdjBvS();
        printAdjLastH();
        printAdjLastS();
        printAdjEgH();
        printAdjEgS();
        printElog();
    }

}
