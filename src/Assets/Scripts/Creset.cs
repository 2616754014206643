using UnityEngine; // Unity and .Net namepaces in attempt to make Objective-C and C# more similar.

public static class Creset
{
  public static FButton Button(string text, float sizeX, float sizeY)
  {
  	FButton button = new FButton("button1");
  	float Xs = sizeX / button.sprite.height;
  	button.scale = Xs;
  	button.AddLabel("Helvetica", text, new Color(1, 0, 0));
  	
  	FLabel btnLabel = button.label;
  	btnLabel.SetAnchor(new Vector2(0.5f, 0.6f));
  	
  	float X = sizeX / (btnLabel.textRect.height * Xs);
  	btnLabel.scale = X * sizeY;
  	btnLabel.color = new Color(0.78f, 0.34f, 0.02f);
  	
  	return button;
  }
  
  public static FButton SwitchButton(string text, float sizeX, float sizeY,Vector3 rbg) // in function param are float as these are within the FButton function. 
  {
  	CItem Creat = new CItem();
  	string up = "SwitchCardUP"+rbg.x+rbg.y+rbg.z;
  	string down = "SwitchCardDOWN"+rbg.x+rbg.y+rbg.z;
  	
  	float rezscal = Futile.resourceScale;
  	float siz = sizeX * rezscal;
  	float sizY = sizeY * rezscal;
  	float roundPixels = sizY * 0.08f;
  	if(roundPixels < 4) roundPixels = 4;
  	
  	byte rr = (byte)(rbg.x * .5);
  	byte rg = (byte)(rbg.y * .5);
  	byte rb = (byte)(rbg.z * .5);
  	
  	Texture2D cardUp = Creat.White_Box_Up((int)(siz), (int)(sizY),(int)(roundPixels), (byte) rbg.x,(byte) rbg.y, (byte)rbg.z);  //  Getting Texture
  	
  	Futile.atlasManager.LoadAtlasFromTexture(up,cardUp);  //  Load Texture to atlas
  	
  	Texture2D cardDown = Creat.White_Box_Down((int)(siz), (int)(sizY),(int)(roundPixels), rr, rg, rb);  //  Getting Texture
   	Futile.atlasManager.LoadAtlasFromTexture(down,cardDown);  //  Load Texture to atlas
  	
  	FButton button = new FButton(up,down); //"SwitchCard"
  	FSprite shareSprite = button.sprite;
  	shareSprite.width = sizeX;
  	shareSprite.height = sizeY;

  	button.AddLabel("Helvetica",text,new Color(1,0,0));
 	
  	FLabel btnLabel = button.label;
  	btnLabel.SetAnchor(new Vector2(0.5f, 0.6f)); // this is relative to the faddlabel
  	
  	float X =sizeY / btnLabel.textRect.height;
  	btnLabel.scale = X* .3f;
  	
  	return button;
  }
}
