using UnityEngine;
using System;

public class HighScores : O486
{

  public KenoGame m_MainGame;
  
  public HighScores()  //Intialised
  {
  }
  
  public void OnButtonTriggered(O814 button)
  {
  	int tagIndex = (int)button.O626;
  	if(tagIndex >= 0)
  	{
		m_MainGame.hud.SelectCard(tagIndex);
	}		
  }
  
  public O814 MoreCircleButton(string text, float sizeX, float sizeY,Vector3 rbg) // in function param are float as these are within the FButton function. 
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
  	Futile.atlasManager.O60(up,cardUp);  //  Load Texture to atlas
  	
  	Texture2D cardDown = Creat.White_Box_Down((int)(siz), (int)(sizY),(int)(roundPixels), rr, rg, rb);  //  Getting Texture
   	Futile.atlasManager.O60(down,cardDown);  //  Load Texture to atlas
  	
  	O814 button = new O814(up,down); //"SwitchCard"
  	O730 shareSprite = button.O838;
  	shareSprite.O746 = sizeX;
  	shareSprite.O747 = sizeY;

  	button.AddLabel("Helvetica",text,new Color(1,1,1));
 	
  	O559 btnLabel = button.O836;
  	btnLabel.O600(new Vector2(0.5f, 0.6f)); // this is relative to the faddlabel
  	
  	float X =sizeY / btnLabel.O581.height;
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
  	    O814 button = MoreCircleButton(Text[count],unitsize,screenSizeY,   BtnColor[count]);
  	    button.y = screenSizeY/2;
  	    button.y +=((1-i) * (screenSizeY));
  	    button.x = j*unitsize;
  	    button.x += unitsize/2;
        AddChild(button);

        button.O626 = count;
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
  	  O814 button = MoreCircleButton(Text[i],unitsize,screenSizeY,BtnColor[i]);
  	  button.y = screenSizeY/2;
  	  button.x = i*unitsize;
  	  button.x += unitsize/2;
  	  AddChild(button);

  	  button.O626 = i - 1;
  	  button.SignalPress += OnButtonTriggered;
  	}
  }

  public void Create_Mode_HighScore(float screenSizeX, float screenSizeY) 
  {
  	CItem Icon = new CItem(); 
  
  	Texture2D mypackTexture = Icon.Normal_BlockTexture(0,0,0,255);
  	String myTextureName = Utils.addTexture("myFlatBlack", mypackTexture); 
  	
  	O730 Background = new O730(myTextureName);
  	
  	Background.O745 = new Color(255, 255, 255);
  	Background.O746 = screenSizeX;
  	Background.O747 = screenSizeY;
  	Background.x = 0;
  	Background.y = 0;
  	AddChild(Background);

    int num = m_MainGame.hud.cardCount;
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
