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
  	int tagIndex = (int)button.data;
  	if(tagIndex >= 0)
  	{
		m_MainGame.playingField.SelectCard(tagIndex);
	}		
  }
  
  public FButton MoreCircleButton(string text, float sizeX, float sizeY,Vector3 rbg) // in function param are float as these are within the FButton function. 
  {
  	CItem Creat = new CItem();
  	string up = "SwitchCardUP"+rbg.x+rbg.y+rbg.z;
  	string down = "SwitchCardDOWN"+rbg.x+rbg.y+rbg.z;
  	
  	float rezscal = Futile.resourceScale;
  	float siz = sizeX * rezscal;
  	float sizY = sizeY * rezscal;
  	float roundPixels = sizY * 0.08f;
  	if(roundPixels < 4) roundPixels = 4;
  	
  	byte rr = (byte)(rbg.x * .75);
  	byte rg = (byte)(rbg.y * .75);
  	byte rb = (byte)(rbg.z * .75);
  	
  	Texture2D cardUp = Creat.White_Box_Up((int)(siz), (int)(sizY),(int)(roundPixels), (byte) rbg.x,(byte) rbg.y, (byte)rbg.z);  //  Getting Texture 
  	Futile.atlasManager.LoadAtlasFromTexture(up,cardUp);  //  Load Texture to atlas
  	
  	Texture2D cardDown = Creat.White_Box_Down((int)(siz), (int)(sizY),(int)(roundPixels), rr, rg, rb);  //  Getting Texture
   	Futile.atlasManager.LoadAtlasFromTexture(down,cardDown);  //  Load Texture to atlas
  	
  	FButton button = new FButton(up,down); //"SwitchCard"
  	FSprite shareSprite = button.sprite;
  	shareSprite.width = sizeX;
  	shareSprite.height = sizeY;

  	button.AddLabel("Helvetica",text,new Color(1,1,1));
 	
  	FLabel btnLabel = button.label;
  	btnLabel.SetAnchor(new Vector2(0.5f, 0.6f)); // this is relative to the faddlabel
  	
  	float X =sizeY / btnLabel.textRect.height;
  	btnLabel.scale = X* .7f;
  	
  	return button;
  }

  private void Create_HighScore_Levels(float screenSizeX,float screenSizeY)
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

  private void Create_HighScore_Level_Meda(float screenSizeX,float screenSizeY)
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

  	  button.data = i - 1;
  	  button.SignalPress += OnButtonTriggered;
  	}
  }

  public void Create_Mode_HighScore(float screenSizeX, float screenSizeY) 
  {
  	CItem Icon = new CItem(); 
  
  	Texture2D mypackTexture = Icon.Normal_BlockTexture(0,0,0,255);
  	String myTextureName = Utils.addTexture("myFlatBlack", mypackTexture); 
  	
  	FSprite Background = new FSprite(myTextureName);
  	
  	Background.color = new Color(255, 255, 255);
  	Background.width = screenSizeX;
  	Background.height = screenSizeY;
  	Background.x = 0;
  	Background.y = 0;
  	AddChild(Background);

    int num = m_MainGame.playingField.cardCount;
  	if(num == 4 )
	{
		Create_HighScore_Level_Meda(screenSizeX,screenSizeY);
	}
	
	if(num == 20 )
	{
		Create_HighScore_Levels(screenSizeX,screenSizeY/2);
	}
	
  }
}
