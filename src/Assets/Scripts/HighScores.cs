/*
 * Lays out a black background with coloured, labelled buttons and forwards presses to the game's
 * playing field. Create_Card_Buttons reads m_MainGame.playingField.cardCount. For 4 cards it
 * builds one row of five buttons, and for 20 cards two rows of ten. Each button stores a card
 * index in data and uses OnButtonTriggered as its press handler. m_MainGame must be assigned
 * before Create_Card_Buttons runs and before any press arrives.
 */
using UnityEngine;
using System;

public class HighScores : FContainer
{

  public KenoGame m_MainGame;
  
  public HighScores()  //Intialised
  {
  }
  
  public void OnButtonTriggered(FButton button)
  {
  	// data holds the index set at creation. Negative values, such as the SWITCH button's -1, are
  	// ignored.
  	int tagIndex = (int)button.data;
  	if(tagIndex >= 0)
  	{
		m_MainGame.playingField.SelectCard(tagIndex);
	}		
  }
  
  /// <summary>
  /// Button textures are built in pixels (size times Futile.resourceScale), while the sprite is
  /// then sized back in points. The radius is 8% of the pixel height with a floor of 4. A height of
  /// 60 at scale 2 gives 120 pixels and a radius of 9. The pressed colour is 75% of the released
  /// one. Atlas names are built from the colour values, so buttons with equal colours get equal
  /// names.
  /// </summary>
  public FButton MoreCircleButton(string text, float sizeX, float sizeY,Vector3 rgb) // in function param are float as these are within the FButton function. 
  {
  	CItem textureLoader = new CItem();
  	string up = "SwitchCardUP"+rgb.x+rgb.y+rgb.z;
  	string down = "SwitchCardDOWN"+rgb.x+rgb.y+rgb.z;
  	
  	float resourceScale = Futile.resourceScale;
  	float pixelWidth = sizeX * resourceScale;
  	float pixelHeight = sizeY * resourceScale;
  	float roundPixels = pixelHeight * 0.08f;
  	if(roundPixels < 4) roundPixels = 4;
  	
  	byte downR = (byte)(rgb.x * .75);
  	byte downG = (byte)(rgb.y * .75);
  	byte downB = (byte)(rgb.z * .75);
  	
  	Texture2D cardUp = textureLoader.White_Box_Up((int)(pixelWidth), (int)(pixelHeight),(int)(roundPixels), (byte) rgb.x,(byte) rgb.y, (byte)rgb.z);  //  Getting Texture 
  	Futile.atlasManager.LoadAtlasFromTexture(up,cardUp);  //  Load Texture to atlas
  	
  	Texture2D cardDown = textureLoader.White_Box_Down((int)(pixelWidth), (int)(pixelHeight),(int)(roundPixels), downR, downG, downB);  //  Getting Texture
   	Futile.atlasManager.LoadAtlasFromTexture(down,cardDown);  //  Load Texture to atlas
  	
  	FButton button = new FButton(up,down); //"SwitchCard"
  	FSprite buttonSprite = button.sprite;
  	buttonSprite.width = sizeX;
  	buttonSprite.height = sizeY;

  	button.AddLabel("Helvetica",text,new Color(1,1,1));
 	
  	FLabel btnLabel = button.label;
  	btnLabel.SetAnchor(new Vector2(0.5f, 0.6f)); // this is relative to the faddlabel
  	
  	float labelScale =sizeY / btnLabel.textRect.height;
  	// Scales the label to 70% of the button height, measured against the label's own text height.
  	btnLabel.scale = labelScale* .7f;
  	
  	return button;
  }

  /// <summary>
  /// Places twenty buttons in two rows of ten. Row 0 is centred at 1.5 times screenSizeY and row 1
  /// at 0.5 times, so the caller passes half the area height. Each cell is screenSizeX/10 wide, and
  /// x is the cell centre. For a width of 1000, button A sits at x=50 and button K at x=50 in the
  /// second row.
  /// </summary>
  private void Create_Twenty_Card_Buttons(float screenSizeX,float screenSizeY)
  {
    String[] Text = {"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T"};
    Vector3[] BtnColor = {
    new Vector3(115,16,121),
    new Vector3(229,115,36),
    new Vector3(63,0,228),
    new Vector3(229,96,163),
    new Vector3(33,188,40),
    new Vector3(152,84,226),
    new Vector3(151,32,23),
    new Vector3(63,183,250),
    new Vector3(150,68,141),
    new Vector3(126,213,167),
    new Vector3(240,53,39),
    new Vector3(21,233,64),
    new Vector3(235,51,255),
    new Vector3(236,252,79),
    new Vector3(70,253,253),
    new Vector3(245,77,188),
    new Vector3(175,192,41),
    new Vector3(57,14,152),
    new Vector3(184,138,36),
    new Vector3(210,220,50)
    };
    // Running index across both rows. It selects the label and colour and becomes the card index,
    // 0 to 19.
    int count = 0;

    for(int i=0; i <2; i++)
    {
      for(int j=0; j<10;j++)
      {
  	    float unitsize = screenSizeX/10;
  	    FButton button = MoreCircleButton(Text[count],unitsize,screenSizeY,   BtnColor[count]);
  	    button.y = screenSizeY/2;
  	    button.y +=((1-i) * (screenSizeY));
  	    button.x = j*unitsize;
  	    button.x += unitsize/2;
        AddChild(button);

        button.data = count;
        button.SignalPress += OnButtonTriggered;
  	    	
  	   count ++;
  	  }
    }


  }

  /// <summary>
  /// Places five buttons across one row, each a fifth of the width and the full height. The first
  /// label is SWITCH, followed by CARD A to CARD D.
  /// </summary>
  private void Create_Four_Card_Buttons(float screenSizeX,float screenSizeY)
  {
    String[] Text = {"SWITCH","CARD A","CARD B","CARD C","CARD D"};
    Vector3[] BtnColor = {
    new Vector3(220, 220, 000),
    new Vector3(128, 000, 229),
    new Vector3(000, 178, 000),
    new Vector3(255, 128, 000),
    new Vector3(255, 102, 204) //  magenta/ pink
    };

    
    for(int i=0;i< 5;i++)
    {
  	  float unitsize = screenSizeX/5;
  	  FButton button = MoreCircleButton(Text[i],unitsize,screenSizeY,BtnColor[i]);
  	  button.y = screenSizeY/2;
  	  button.x = i*unitsize;
  	  button.x += unitsize/2;
  	  AddChild(button);

  	  // Shifting by one gives SWITCH -1, which OnButtonTriggered ignores, and CARD A to CARD D
  	  // indices 0 to 3.
  	  button.data = i - 1;
  	  button.SignalPress += OnButtonTriggered;
  	}
  }

  /// <summary>
  /// Creates the background sprite from an 8x8 black texture registered through Utils.addTexture,
  /// stretched to the given size. Buttons are then added for card counts of 4 or 20. Any other
  /// count leaves only the background.
  /// </summary>
  public void Create_Card_Buttons(float screenSizeX, float screenSizeY) 
  {
  	CItem textureLoader = new CItem(); 
  
  	Texture2D blackTexture = textureLoader.Normal_BlockTexture(0,0,0,255);
  	String textureName = Utils.addTexture("myFlatBlack", blackTexture); 
  	
  	FSprite background = new FSprite(textureName);
  	
  	background.color = new Color(255, 255, 255);
  	background.width = screenSizeX;
  	background.height = screenSizeY;
  	background.x = 0;
  	background.y = 0;
  	AddChild(background);

    int cardCount = m_MainGame.playingField.cardCount;
  	if(cardCount == 4 )
	{
		Create_Four_Card_Buttons(screenSizeX,screenSizeY);
	}
	
	if(cardCount == 20 )
	{
		Create_Twenty_Card_Buttons(screenSizeX,screenSizeY/2);
	}
	
  }
}
