using UnityEngine; // Unity and .Net namepaces in attempt to make Objective-C and C# more similar.

public static class Creset
{
  public static FButton Button(string text, float sizeX, float sizeY)
  {
  	FButton button = new FButton("button1");
  	// Both scales divide by the sprite height. The label scale divides out buttonScale again
  	// because the label sits inside the scaled button.
  	float buttonScale = sizeX / button.sprite.height;
  	button.scale = buttonScale;
  	button.AddLabel("Helvetica", text, new Color(1, 0, 0));
  	
  	FLabel btnLabel = button.label;
  	btnLabel.SetAnchor(new Vector2(0.5f, 0.6f));
  	
  	float labelScale = sizeX / (btnLabel.textRect.height * buttonScale);
  	btnLabel.scale = labelScale * sizeY;
  	btnLabel.color = new Color(0.78f, 0.34f, 0.02f);
  	
  	return button;
  }
  
  public static FButton SwitchButton(string text, float sizeX, float sizeY,Vector3 rgb) // in function param are float as these are within the FButton function. 
  {
  	CItem textureLoader = new CItem();
  	// Atlas names depend on the colour only, not on size or text.
  	string up = "SwitchCardUP"+rgb.x+rgb.y+rgb.z;
  	string down = "SwitchCardDOWN"+rgb.x+rgb.y+rgb.z;
  	
  	float resourceScale = Futile.resourceScale;
  	float pixelWidth = sizeX * resourceScale;
  	float pixelHeight = sizeY * resourceScale;
  	// Textures are built at pixel size, then the sprite is set back to point size. Corners are 8%
  	// of pixel height, at least 4, so 50 points at scale 2 gives 100 px and 8.
  	float roundPixels = pixelHeight * 0.08f;
  	if(roundPixels < 4) roundPixels = 4;
  	
  	// The down state halves each channel. rgb holds 0..255 values, and the byte casts truncate
  	// them.
  	byte downR = (byte)(rgb.x * .5);
  	byte downG = (byte)(rgb.y * .5);
  	byte downB = (byte)(rgb.z * .5);
  	
  	Texture2D cardUp = textureLoader.White_Box_Up((int)(pixelWidth), (int)(pixelHeight),(int)(roundPixels), (byte) rgb.x,(byte) rgb.y, (byte)rgb.z);  //  Getting Texture
  	
  	Futile.atlasManager.LoadAtlasFromTexture(up,cardUp);  //  Load Texture to atlas
  	
  	Texture2D cardDown = textureLoader.White_Box_Down((int)(pixelWidth), (int)(pixelHeight),(int)(roundPixels), downR, downG, downB);  //  Getting Texture
   	Futile.atlasManager.LoadAtlasFromTexture(down,cardDown);  //  Load Texture to atlas
  	
  	FButton button = new FButton(up,down); //"SwitchCard"
  	FSprite buttonSprite = button.sprite;
  	buttonSprite.width = sizeX;
  	buttonSprite.height = sizeY;

  	button.AddLabel("Helvetica",text,new Color(1,0,0));
 	
  	FLabel btnLabel = button.label;
  	btnLabel.SetAnchor(new Vector2(0.5f, 0.6f)); // this is relative to the faddlabel
  	
  	float labelScale =sizeY / btnLabel.textRect.height;
  	btnLabel.scale = labelScale* .3f;
  	
  	return button;
  }
}
