/*
 * Builds UI textures in code by stacking StarlingTexture layers. Each Texture2D builder fills a
 * background layer, makes smaller layers inset from its edges, fills and rounds them, and passes
 * them to AppendTextureInline or AppendTexture in a fixed order. It then converts the background
 * to a Texture2D and sets its filter mode. Each of those builders stores its result in mpTexture
 * before returning it, so the field holds whatever was built last. The five changegame builders
 * also write mnRoundness. RoundTexturexyz returns an uncomposed StarlingTexture for circleButton
 * to combine, and roundBox, roundBoxDown and redButton only pick arguments for other builders.
 */
using UnityEngine;

public class CItem
{
	/// <summary>
	/// Last Texture2D produced by any builder here. Each call overwrites it, so keep the returned
	/// reference rather than reading this field after a later build.
	/// </summary>
	public Texture2D mpTexture;
	/// <summary>
	/// Written only by changegame, changegameSilver, changegameSilverShadow, changegameRed and
	/// changegameScaled. Other builders leave the previous value in place, and it stays 0 until one
	/// of those five runs.
	/// </summary>
	public int mnRoundness; // In Pixels
	
	public CItem()
	{
	}
	
	/// <summary>
	/// Layers from back to front are a translucent dark base, a darker shadow, a light-to-grey
	/// frame, a face and a shine band. Every inset and radius is multiplied by a scale taken from
	/// the height: heights of 64 or more give 1, lower heights give height/64, and the result is
	/// clamped at 0.5. For y=32 the scale is 0.5, giving steps 1, 2 and 4 and radii 8 and 10. For
	/// y=200 the values are 2, 4, 8, 16 and 20.
	/// </summary>
	public Texture2D glassBox(int x, int y) {
		StarlingTexture mpTextureBack = new StarlingTexture(x,y);
  		mpTextureBack.SetPixelsMatt(0,0,0,128, 0,0,0,128);
  		
  		float scale = 1f;
  		int limitY = y;
  		// Capping the height at 64 keeps the border widths from growing past their full-size
  		// values on tall boxes.
  		if(limitY > 64) limitY = 64;
  		scale = limitY / 64f;
  		// The clamp stops the steps shrinking toward 0. For y=10 the scale would be 0.156, which
  		// would truncate step2 to 0.
  		if(scale < 0.5f) scale = 0.5f;
  		
  		int step2 = (int)(2f * scale);
  		int step4 = (int)(4f * scale);
  		int step8 = (int)(8f * scale);
  		int round16 = (int)(16f * scale);
  		int round20 = (int)(20f * scale);
  		mpTextureBack.AppendCornerRounded(round16);
  		
  		// Shortening y before sizing the inner layers leaves a wider margin at the bottom than at
  		// the top. With y=64 and scale 1, the shadow is 58 high at offset 2, so it ends at 60 and
  		// leaves 4 rows below it against 2 above.
  		y = y - step2;
  		int add = 0;
  		add = add + step2;
  		StarlingTexture mpTextureShadow = new StarlingTexture(x - (add * 2), y - (add * 2));
  		mpTextureShadow.SetPixelsMatt(0,0,0,200);
  		mpTextureShadow.AppendCornerRounded(round16);
  		mpTextureBack.AppendTextureInline(mpTextureShadow, add,add);
  		
  		byte grey = 160;
  		// The frame inset is the sum of the two steps, 6 pixels at scale 1.
  		add = add + step4;
  		StarlingTexture mpTextureFrame = new StarlingTexture(x - (add * 2), y - (add * 2));
  		mpTextureFrame.SetPixelsMatt(255,255,255,255, grey,grey,grey,255);
  		mpTextureFrame.AppendCornerRounded(round16);
  		mpTextureBack.AppendTextureInline(mpTextureFrame, add,add);
  		
  		// The face is step8 shorter but also drawn step8 further in, so its far edge meets the
  		// frame's. With y=64 the frame spans 6..56 and the face spans 14..56.
  		StarlingTexture mpTextureFace = new StarlingTexture(x - (add * 2), y - (add * 2) - step8);
  		mpTextureFace.SetPixelsMatt(220,220,220,255, grey,grey,grey,255);
  		mpTextureFace.AppendCornerRounded(round20);
  		mpTextureBack.AppendTextureInline(mpTextureFace, add,add + step8);
  		
  		// The shine is a quarter of the reduced height and starts at the face's origin, so it
  		// covers the face's first rows. For y=64 it is 15 rows tall.
  		StarlingTexture mpTextureShine = new StarlingTexture(x - (add * 2), y / 4);
  		mpTextureShine.SetPixelsMatt(200,200,200,255, 220,220,220,0);
  		mpTextureShine.AppendCornerRounded(round20);
  		mpTextureBack.AppendTextureInline(mpTextureShine, add,add + step8);
  		
  		mpTexture = mpTextureBack.GetTexture();
  		mpTexture.filterMode = FilterMode.Bilinear;
  		return mpTexture;
	}
	
	/// <summary>
	/// Uses the same layer stack as glassBox, but with fixed pixel insets of 2, 4 and 8 and an
	/// 8-pixel radius that do not scale. For y=40 the heights are 34, 30 and 22, and the shine is
	/// (int)(38*0.4)=15. Point filtering samples the nearest texel, so edges stay sharp when
	/// scaled.
	/// </summary>
	public Texture2D whiteButtonBox(int x, int y) {
		StarlingTexture mpTextureBack = new StarlingTexture(x,y);
  		mpTextureBack.SetPixelsMatt(0,0,0,96, 0,0,0,64);
  		mpTextureBack.AppendCornerRounded(8);
  		
  		y = y - 2;
  		int add = 0;
  		add = add + 2;
  		StarlingTexture mpTextureShadow = new StarlingTexture(x - (add * 2), y - (add * 2));
  		mpTextureShadow.SetPixelsMatt(0,0,0,200);
  		mpTextureShadow.AppendCornerRounded(8);
  		mpTextureBack.AppendTextureInline(mpTextureShadow, add,add);
  		
  		add = add + 2;
  		StarlingTexture mpTextureFrame = new StarlingTexture(x - (add * 2), y - (add * 2));
  		mpTextureFrame.SetPixelsMatt(240,240,240,255);
  		mpTextureFrame.AppendCornerRounded(8);
  		mpTextureBack.AppendTextureInline(mpTextureFrame, add,add);
  		
  		add = add + 4;
  		StarlingTexture mpTextureInner = new StarlingTexture(x - (add * 2), y - (add * 2));
  		mpTextureInner.SetPixelsMatt(220,220,220,255);
  		mpTextureInner.AppendCornerRounded(8);
  		mpTextureBack.AppendTextureInline(mpTextureInner, add,add);
  		
  		StarlingTexture mpTextureShine = new StarlingTexture(x - (add * 2), (int) (y * 0.4f));
  		mpTextureShine.SetPixelsMatt(240,240,240,255);
  		mpTextureShine.AppendCornerRounded(8);
  		mpTextureBack.AppendTextureInline(mpTextureShine, add,add);
  		
  		mpTexture = mpTextureBack.GetTexture();
  		mpTexture.filterMode = FilterMode.Point;
  		return mpTexture;
	}
	
	/// <summary>
	/// Returns an 8x8 texture of one solid colour, meant to be stretched by a sprite. Point
	/// filtering avoids blending with neighbouring texels at the borders.
	/// </summary>
	public Texture2D Normal_BlockTexture(byte r,byte g,byte b, byte a)
	{
   		StarlingTexture mpTextureBack = new StarlingTexture(8, 8);
  		mpTextureBack.SetPixelsMatt(r,g,b,a); 
  		
  		mpTexture = mpTextureBack.GetTexture();
  		mpTexture.filterMode = FilterMode.Point;  		
  		return mpTexture;
	}
	
	/// <summary>
	/// Fills the 256x256 texture with opaque black first and then makes the two-colour call over
	/// the same texture. Bilinear filtering smooths the result when it is stretched.
	/// </summary>
	public Texture2D GradientBlockTexture(byte r, byte g, byte b, byte a, byte r2, byte g2, byte b2, byte a2)
	{
		StarlingTexture mpTextureBack = new StarlingTexture(256,256);
  		mpTextureBack.SetPixelsMatt(0,0,0,255);
  		mpTextureBack.SetPixelsMatt(r,g,b,a, r2,g2,b2,a2);
  		
  		mpTexture = mpTextureBack.GetTexture();
  		mpTexture.filterMode = FilterMode.Bilinear;
  		return mpTexture;
	}
	
	/// <summary>
	/// Produces one solid white layer with 8-pixel rounded corners; no inner layer is cut out or
	/// added.
	/// </summary>
	public Texture2D White_Box_Outline(int x, int y) {
		StarlingTexture mpTextureBack = new StarlingTexture(x,y);
  		mpTextureBack.SetPixelsMatt(255,255,255,255);
  		mpTextureBack.AppendCornerRounded(8);
  		
  		mpTexture = mpTextureBack.GetTexture();
    	mpTexture.filterMode = FilterMode.Point;
  		
  		return mpTexture;
	}
	
	/// <summary>
	/// Borderscale is 1 below height 64, 2 from 64 to 127, and 3 from 128 up. Each layer is inset
	/// one more Borderscale per side than the previous one. For 200x100, Borderscale is 2, so the
	/// frame is 196x96 at (2,2), the face 192x92 at (4,4) and the shine 188x47 at (6,6).
	/// </summary>
	public Texture2D changegame(int x, int y) {
		int Borderscale = 1;
		if(y >= 64) Borderscale = 2;
		if(y >= 128) Borderscale = 3;
	    // Reports 4*Borderscale through mnRoundness, while the corners drawn below use radii of
	    // 2*Borderscale and 1*Borderscale.
	    mnRoundness = 4 * Borderscale;
	    
		StarlingTexture mpTextureBack = new StarlingTexture(x,y);
  		mpTextureBack.SetPixelsMatt(20,20,20,188);
  		mpTextureBack.AppendCornerRounded(2 * Borderscale);  // black - underlayer 1
  		
  		StarlingTexture mpTextureFrame = new StarlingTexture(x - (2 * Borderscale),y - (2 * Borderscale));
  		mpTextureFrame.SetPixelsMatt(255,255,255,255, 0,100,0,255);  
  		mpTextureFrame.AppendCornerRounded(2 * Borderscale); 					  // frame , chinfuse green
  		mpTextureBack.AppendTextureInline(mpTextureFrame, 1 * Borderscale,1 * Borderscale);
  		
  		StarlingTexture mpTextureFace = new StarlingTexture(x - (4 * Borderscale),y - (4 * Borderscale));
  		mpTextureFace.SetPixelsMatt(240,240,50,255, 0, 150, 0,255); //ching fuse greem to bright yellow
  		mpTextureFace.AppendCornerRounded(1 * Borderscale);
  		mpTextureBack.AppendTextureInline(mpTextureFace, 2 * Borderscale,2 * Borderscale);
  		
  		// The shine covers roughly the first half of the face: half the height minus 3
  		// Borderscale, with the same inset as its x position.
  		StarlingTexture mpTextureShine = new StarlingTexture(x - (6 * Borderscale),y/2 - (3 * Borderscale));
  		mpTextureShine.SetPixelsMatt(255,255,255,100, 245,255,245,160);
  		mpTextureShine.AppendCornerRounded(1 * Borderscale);
  		mpTextureBack.AppendTextureInline(mpTextureShine, 3 * Borderscale,3 * Borderscale);
  		
  		mpTexture = mpTextureBack.GetTexture();
  		mpTexture.filterMode = FilterMode.Bilinear;
  		
  		return mpTexture;
	}
	
	/// <summary>
	/// Same geometry and Borderscale thresholds as changegame. Only the frame, face and shine
	/// colours differ.
	/// </summary>
	public Texture2D changegameSilver(int x, int y) {
		int Borderscale = 1;
		if(y >= 64) Borderscale = 2;
		if(y >= 128) Borderscale = 3;
	    mnRoundness = 4 * Borderscale;
	    
		StarlingTexture mpTextureBack = new StarlingTexture(x,y);
  		mpTextureBack.SetPixelsMatt(20,20,20,188);
  		mpTextureBack.AppendCornerRounded(2 * Borderscale);  // black - underlayer 1
  		
  		StarlingTexture mpTextureFrame = new StarlingTexture(x - (2 * Borderscale),y - (2 * Borderscale));
  		mpTextureFrame.SetPixelsMatt(255,255,255,255, 123, 109, 074,255);  
  		mpTextureFrame.AppendCornerRounded(2 * Borderscale); 					  // frame
  		mpTextureBack.AppendTextureInline(mpTextureFrame, 1 * Borderscale,1 * Borderscale);
  		
  		StarlingTexture mpTextureFace = new StarlingTexture(x - (4 * Borderscale),y - (4 * Borderscale));
  		mpTextureFace.SetPixelsMatt(222,219,206,255,  165, 158, 123,255); // mettal biege colors
  		mpTextureFace.AppendCornerRounded(1 * Borderscale);
  		mpTextureBack.AppendTextureInline(mpTextureFace, 2 * Borderscale,2 * Borderscale);
  		
  		StarlingTexture mpTextureShine = new StarlingTexture(x - (6 * Borderscale),y/2 - (3 * Borderscale));
  		mpTextureShine.SetPixelsMatt(255,255,255,100, 245, 245, 245,160);
  		mpTextureShine.AppendCornerRounded(1 * Borderscale);
  		mpTextureBack.AppendTextureInline(mpTextureShine, 3 * Borderscale,3 * Borderscale);
  		
  		mpTexture = mpTextureBack.GetTexture();
  		mpTexture.filterMode = FilterMode.Bilinear;
  		
  		return mpTexture;
	}
	
	/// <summary>
	/// Draws the changegame layers inside a fully transparent texture with an 8-pixel clear margin
	/// on every side. Borderscale comes from the original height, before the 16-pixel reduction.
	/// </summary>
	public Texture2D changegameSilverShadow(int x, int y) {
		int Borderscale = 1;
		if(y >= 64) Borderscale = 2;
		if(y >= 128) Borderscale = 3;
	    mnRoundness = 4 * Borderscale;
	    
		StarlingTexture mpTextureBack = new StarlingTexture(x,y);
  		// Alpha 0 fill keeps the margin transparent, so whatever is behind the sprite shows
  		// through.
  		mpTextureBack.SetPixelsMatt(0,0,0,0);
  		
  		// Subtracting 16 from both sizes while adding 8 to every offset centres the stack. For
  		// x=200, y=100 (Borderscale 2), the underlay is 182x82 at (10,10) and ends at 192, which
  		// is 8 short of the right edge.
  		x = x - 16;
  		y = y - 16;
  		StarlingTexture mpTextureUnderlay = new StarlingTexture(x - (1 * Borderscale),y - (1 * Borderscale));
  		mpTextureUnderlay.SetPixelsMatt(20,20,20,188);
  		mpTextureUnderlay.AppendCornerRounded(2 * Borderscale);  // black - underlayer 1
  		mpTextureBack.AppendTextureInline(mpTextureUnderlay, 1 * Borderscale + 8,1 * Borderscale + 8);
  		
  		StarlingTexture mpTextureFrame = new StarlingTexture(x - (2 * Borderscale),y - (2 * Borderscale));
  		mpTextureFrame.SetPixelsMatt(255,255,255,255, 123, 109, 074,255);  
  		mpTextureFrame.AppendCornerRounded(2 * Borderscale); 					  // frame
  		mpTextureBack.AppendTextureInline(mpTextureFrame, 1 * Borderscale + 8,1 * Borderscale + 8);
  		
  		StarlingTexture mpTextureFace = new StarlingTexture(x - (4 * Borderscale),y - (4 * Borderscale));
  		mpTextureFace.SetPixelsMatt(222,219,206,255,  165, 158, 123,255); // mettal biege colors
  		mpTextureFace.AppendCornerRounded(1 * Borderscale);
  		mpTextureBack.AppendTextureInline(mpTextureFace, 2 * Borderscale + 8,2 * Borderscale + 8);
  		
  		StarlingTexture mpTextureShine = new StarlingTexture(x - (6 * Borderscale),y/2 - (3 * Borderscale));
  		mpTextureShine.SetPixelsMatt(255,255,255,100, 245, 245, 245,160);
  		mpTextureShine.AppendCornerRounded(1 * Borderscale);
  		mpTextureBack.AppendTextureInline(mpTextureShine, 3 * Borderscale + 8,3 * Borderscale + 8);
  		
  		mpTexture = mpTextureBack.GetTexture();
  		mpTexture.filterMode = FilterMode.Bilinear;
  		
  		return mpTexture;
	}
	
	/// <summary>
	/// Insets still follow Borderscale from the height. Frame, face and shine radii use the fixed
	/// cornerScale of 2, so mnRoundness is always 8. Only the back layer's radius grows with
	/// height.
	/// </summary>
	public Texture2D changegameRed(int x, int y) {
		int Borderscale = 1;
		int cornerScale = 2;
		if(y >= 64) Borderscale = 2;
		if(y >= 128) Borderscale = 3;
	    mnRoundness = 4 * cornerScale;
	    
		StarlingTexture mpTextureBack = new StarlingTexture(x,y);
  		mpTextureBack.SetPixelsMatt(20,20,20,188);
  		mpTextureBack.AppendCornerRounded(2 * Borderscale);  // black - underlayer 1
  		
  		StarlingTexture mpTextureFrame = new StarlingTexture(x - (2 * Borderscale),y - (2 * Borderscale));
  		mpTextureFrame.SetPixelsMatt(255,255,255,255, 128,0,0,255);  
  		mpTextureFrame.AppendCornerRounded(2 * cornerScale); 					  // frame
  		mpTextureBack.AppendTextureInline(mpTextureFrame, 1 * Borderscale,1 * Borderscale);
  		
  		StarlingTexture mpTextureFace = new StarlingTexture(x - (4 * Borderscale),y - (4 * Borderscale));
  		mpTextureFace.SetPixelsMatt(255,52,66,255, 222,4,0,255);
  		mpTextureFace.AppendCornerRounded(1 * cornerScale);
  		mpTextureBack.AppendTextureInline(mpTextureFace, 2 * Borderscale,2 * Borderscale);
  		
  		StarlingTexture mpTextureShine = new StarlingTexture(x - (6 * Borderscale),y/2 - (3 * Borderscale));
  		mpTextureShine.SetPixelsMatt(255,255,255,100, 245, 245, 245,160);
  		mpTextureShine.AppendCornerRounded(1 * cornerScale);
  		mpTextureBack.AppendTextureInline(mpTextureShine, 3 * Borderscale,3 * Borderscale);
  		
  		mpTexture = mpTextureBack.GetTexture();
  		mpTexture.filterMode = FilterMode.Bilinear;
  		
  		return mpTexture;
	}

	/// <summary>
	/// The fill is round pixels smaller in each direction and drawn at the origin, which leaves a
	/// band of the backing colour along the far x and y edges. Strips round pixels wide along x=0,
	/// and round pixels high along y=0, are then drawn over the fill in the edge colour. The whole
	/// result is rounded last.
	/// </summary>
	public Texture2D Orange_Box_Up(int x, int y, int round,byte r, byte g, byte b) {
		StarlingTexture mpTextureBack = new StarlingTexture(x,y);
  		// The backing is fully opaque, so the uncovered bands show a solid colour instead of
  		// transparency.
  		mpTextureBack.SetPixelsMatt(128,128,0,255);  // solid backing to stop hare through
  		
  
  		StarlingTexture mpTextureFill = new StarlingTexture(x - round,y - round);
  		mpTextureFill.SetPixelsMatt(r,g,b,255);
  		mpTextureFill.AppendCornerRounded(round);
  		mpTextureBack.AppendTextureInline(mpTextureFill, 0, 0);
  		
  		StarlingTexture mpTextureSideEdge = new StarlingTexture(round,y);
  		mpTextureSideEdge.SetPixelsMatt(255,255,0,255);
  		mpTextureSideEdge.AppendCornerRounded(round);
  		mpTextureBack.AppendTextureInline(mpTextureSideEdge, 0, 0);
  		
  		StarlingTexture mpTextureTopEdge = new StarlingTexture(x,round);
  		mpTextureTopEdge.SetPixelsMatt(255,255,0,255);
  		mpTextureTopEdge.AppendCornerRounded(round);
  		mpTextureBack.AppendTextureInline(mpTextureTopEdge, 0, 0);
  		
  		// Rounding the background after composition clips the corners of all the stacked layers at
  		// once.
  		mpTextureBack.AppendCornerRounded(round);
  		mpTexture = mpTextureBack.GetTexture();
  		mpTexture.filterMode = FilterMode.Bilinear;
  		
  		return mpTexture;
	}
	
	/// <summary>
	/// Same construction as Orange_Box_Up, with a grey backing and white strips along the origin
	/// edges. The caller's r, g, b sets only the main fill. Creset.SwitchButton and
	/// HighScores.MoreCircleButton use this for the released state.
	/// </summary>
	public Texture2D White_Box_Up(int x, int y, int round, byte r, byte g, byte b) {
  		StarlingTexture mpTextureBack = new StarlingTexture(x,y);
  		mpTextureBack.SetPixelsMatt(128,128,128,255);  // solid backing to stop hare through
  		
  
  		StarlingTexture mpTextureFill = new StarlingTexture(x - round,y - round);
  		mpTextureFill.SetPixelsMatt(r,g,b,255);
  		mpTextureFill.AppendCornerRounded(round);
  		mpTextureBack.AppendTextureInline(mpTextureFill, 0, 0);
  		
  		StarlingTexture mpTextureSideEdge = new StarlingTexture(round,y);
  		mpTextureSideEdge.SetPixelsMatt(255,255,255,255);
  		mpTextureSideEdge.AppendCornerRounded(round);
  		mpTextureBack.AppendTextureInline(mpTextureSideEdge, 0, 0);
  		
  		StarlingTexture mpTextureTopEdge = new StarlingTexture(x,round);
  		mpTextureTopEdge.SetPixelsMatt(255,255,255,255);
  		mpTextureTopEdge.AppendCornerRounded(round);
  		mpTextureBack.AppendTextureInline(mpTextureTopEdge, 0, 0);
  		
  		mpTextureBack.AppendCornerRounded(round);
  		mpTexture = mpTextureBack.GetTexture();
  		mpTexture.filterMode = FilterMode.Bilinear;
  		
  		return mpTexture;
	}
	
	/// <summary>
	/// Pressed counterpart of White_Box_Up. The origin-edge strips are dark grey instead of white,
	/// and the backing is a lighter grey.
	/// </summary>
	public Texture2D White_Box_Down(int x, int y, int round,byte r, byte g, byte b) {
  		StarlingTexture mpTextureBack = new StarlingTexture(x,y);
  		mpTextureBack.SetPixelsMatt(150,150,150,255);  // solid backing to stop hare through
  		
  
  		StarlingTexture mpTextureFill = new StarlingTexture(x - round,y - round);
  		mpTextureFill.SetPixelsMatt(r,g,b,255);
  		mpTextureFill.AppendCornerRounded(round);
  		mpTextureBack.AppendTextureInline(mpTextureFill, 0, 0);
  		
  		StarlingTexture mpTextureSideEdge = new StarlingTexture(round,y);
  		mpTextureSideEdge.SetPixelsMatt(100,100,100,255);
  		mpTextureSideEdge.AppendCornerRounded(round);
  		mpTextureBack.AppendTextureInline(mpTextureSideEdge, 0, 0);
  		
  		StarlingTexture mpTextureTopEdge = new StarlingTexture(x,round);
  		mpTextureTopEdge.SetPixelsMatt(100,100,100,255);
  		mpTextureTopEdge.AppendCornerRounded(round);
  		mpTextureBack.AppendTextureInline(mpTextureTopEdge, 0, 0);
  		
  		mpTextureBack.AppendCornerRounded(round);
  		mpTexture = mpTextureBack.GetTexture();
  		mpTexture.filterMode = FilterMode.Bilinear;
  		
  		return mpTexture;
	}
	
	
	/// <summary>
	/// The radius is 3% of the width, truncated. A width of 300 gives 9, and widths under 34 give
	/// 0.
	/// </summary>
	public Texture2D roundBox(int x, int y) {
		// has issues with alpha 
		float round = x * 0.03f;
		Texture2D texture =  White_Box_Up(x,y, (int) round, 200,200,0);  //yellow
		return texture;
	}
	
	/// <summary>
	/// Same 3% radius as roundBox, passed to White_Box_Down with a darker fill colour.
	/// </summary>
	public Texture2D roundBoxDown(int x, int y) {
		// has issues with alpha 
		float round = x * 0.03f;
		Texture2D texture =  White_Box_Down(x,y, (int) round, 128,128,0);
		return texture;
	}
	
	/// <summary>
	/// The radius is half the side, so for size 40 the square gets 20-pixel corners. Values passed
	/// as int are cast to byte, so r, g and b should lie in 0–255. Returns the StarlingTexture
	/// itself, not a Texture2D, and leaves mpTexture untouched.
	/// </summary>
	public StarlingTexture RoundTexturexyz(int size, int r, int g, int b) {
		int width = size;
		int height = size;
		int round = size / 2;
  		StarlingTexture mpTextureRound = new StarlingTexture(width,height);
  		mpTextureRound.SetPixelsMatt((byte)r,(byte)g,(byte)b,255);
  		mpTextureRound.AppendCornerRounded(round);
  		return mpTextureRound;
	}
	
	/// <summary>
	/// Three rounded squares sized from size: a black outer one, a ring at half the colour, and the
	/// full-colour inner one. add is 6% of size, truncated. For size 100, add is 6: the ring is 94
	/// at (3,3) and the inner is 88 at (6,6), so both are centred. The inner is composed last, on
	/// top of the ring.
	/// </summary>
	public Texture2D circleButton(int size, int r, int g, int b) {
		int add = (int)(size * 0.06f);
		StarlingTexture mpTextureInner = RoundTexturexyz(size - (add * 2), r, g, b);
		StarlingTexture mpTextureRing = RoundTexturexyz(size - add, (int)(r * 0.5f), (int)(g * 0.5f), (int)(b * 0.5f));
		StarlingTexture mpTextureOuter = RoundTexturexyz(size, 0, 0, 0);
		mpTextureOuter.AppendTextureInline(mpTextureRing, add / 2, add / 2);
		mpTextureOuter.AppendTextureInline(mpTextureInner, add, add);
		
		mpTexture = mpTextureOuter.GetTexture();
		mpTexture.filterMode = FilterMode.Bilinear;
		return mpTexture;
	}
	
	/// <summary>
	/// Uses AppendTexture with no corner rounding. It nests three rectangles with 6-pixel borders:
	/// the outer layer, black inset 6, and the fill inset 12. For 100x60 the black layer is 88x48
	/// and the fill is 76x36.
	/// </summary>
	public Texture2D framedBox(int x, int y, byte r, byte g, byte b) {
		StarlingTexture mpTextureFrame = new StarlingTexture(x,y);
  		mpTextureFrame.SetPixelsMatt(255,255,0,255);
  		
  		int border = 6;
  		int add = border;
  		StarlingTexture mpTextureBlack = new StarlingTexture(x - (add * 2), y - (add * 2));
  		mpTextureBlack.SetPixelsMatt(0,0,0,255);
  		mpTextureFrame.AppendTexture(mpTextureBlack, add,add);
  		
  		add = add + border;
  		StarlingTexture mpTextureFill = new StarlingTexture(x - (add * 2), y - (add * 2));
  		mpTextureFill.SetPixelsMatt(r,g,b,255);
  		mpTextureFrame.AppendTexture(mpTextureFill, add,add);
  		
  		mpTexture = mpTextureFrame.GetTexture();
  		mpTexture.filterMode = FilterMode.Bilinear;
  		return mpTexture;
	}
	
	/// <summary>
	/// The inner layer is opaque black, inset 16 on every side, with the same 16-pixel radius as
	/// the outer layer. It is composed with AppendTexture rather than AppendTextureInline.
	/// </summary>
	public Texture2D shadowBox(int x, int y) {
		StarlingTexture mpTextureFrame = new StarlingTexture(x,y);
  		mpTextureFrame.SetPixelsMatt(200,200,200, 96,96,96);
  		mpTextureFrame.AppendCornerRounded(16);
  		
  		int movein = 16;
  		StarlingTexture mpTextureWhite = new StarlingTexture(x - (movein * 2),y - (movein * 2));
  		mpTextureWhite.SetPixelsMatt(0,0,0,255);
  		mpTextureWhite.AppendCornerRounded(16);
  		mpTextureFrame.AppendTexture(mpTextureWhite, movein,movein);
  		
  		mpTexture = mpTextureFrame.GetTexture();
  		mpTexture.filterMode = FilterMode.Bilinear;  		
  		return mpTexture;
	}
	
	/// <summary>
	/// Eight layers stepping inward by 2, then 3, 11 and 15 pixels, with thin shine bands laid over
	/// the first rows of several layers. For 200x100 the sizes are 196x96, a 196x5 shine, 194x94, a
	/// 194x10 shine, 178x78, 170x70 and finally a 170x45 shine.
	/// </summary>
	public Texture2D buttonBox(int x, int y) {
		StarlingTexture mpTextureBack = new StarlingTexture(x,y);
  		mpTextureBack.SetPixelsMatt(20,20,20,180);
  		mpTextureBack.AppendCornerRounded(8);
  		
  		int add = 0;
  		add = add + 2;
  		StarlingTexture mpTextureInner = new StarlingTexture(x - (add * 2), y - (add * 2));
  		mpTextureInner.SetPixelsMatt(255,255,255,96, 255,255,255,96); 
  		mpTextureInner.AppendCornerRounded(8);
  		mpTextureBack.AppendTextureInline(mpTextureInner, add,add);
  		
  		StarlingTexture mpTextureShine = new StarlingTexture(x - (add * 2),(int) (y * 0.05f));
  		mpTextureShine.SetPixelsMatt(255,255,255,255, 255,255,255,96);
  		mpTextureShine.AppendCornerRounded(8);
  		mpTextureBack.AppendTextureInline(mpTextureShine, add,add);
  		
  		add = add + 1;
  		
   		StarlingTexture mpTextureInner2 = new StarlingTexture(x - (add * 2), y - (add * 2));
  		mpTextureInner2.SetPixelsMatt(0,0,0,255, 0,0,0,255);
  		mpTextureInner2.AppendCornerRounded(8);
  		mpTextureBack.AppendTextureInline(mpTextureInner2, add,add);
  		
  		// This shine band fades to alpha 0, unlike the earlier one, which stays at alpha 96.
  		StarlingTexture mpTextureShine2 = new StarlingTexture(x - (add * 2),(int) (y * 0.1f));
  		mpTextureShine2.SetPixelsMatt(150,150,150,200,0,0,0,0);
  		mpTextureShine2.AppendCornerRounded(8);
  		mpTextureBack.AppendTextureInline(mpTextureShine2, add,add);
  		
  		// This 8-pixel jump forms the wide dark border between the black layer and the two green
  		// layers inside it.
  		add = add + 8;
  		StarlingTexture mpTextureInner3 = new StarlingTexture(x - (add * 2), y - (add * 2));
  		mpTextureInner3.SetPixelsMatt(0,112,53,255, 0,96,0,255);
  		mpTextureInner3.AppendCornerRounded(8);
  		mpTextureBack.AppendTextureInline(mpTextureInner3, add,add); 		
  		 		
  		add = add + 4;
  		StarlingTexture mpTextureInner4 = new StarlingTexture(x - (add * 2), y - (add * 2));
   		mpTextureInner4.SetPixelsMatt(0, 165, 80,255); 
   		mpTextureInner4.AppendCornerRounded(8); 		
   		mpTextureBack.AppendTextureInline(mpTextureInner4, add,add); 		
  		
   		StarlingTexture mpTextureshine3 = new StarlingTexture(x - (add * 2),(int) (y * 0.45f));
  		mpTextureshine3.SetPixelsMatt(200,200,200,255,200,200,200,0);
  		mpTextureshine3.AppendCornerRounded(8);
  		mpTextureBack.AppendTextureInline(mpTextureshine3, add,add);

  		mpTexture = mpTextureBack.GetTexture();
  		mpTexture.filterMode = FilterMode.Bilinear;  		
  		return mpTexture;
	}		
	
	/// <summary>
	/// Scales the changegame look by proportions instead of steps. The radius is 12.5% of the
	/// smaller side plus 2, capped at 20. A 300x200 box gives 27, capped to 20. For 160x80 the
	/// radius is 12. The frame is 154x77 at (3,2) with radius 11, the face 150x74 at (5,3) with
	/// radius 10, and the shine 145x38 at (8,5) with radius 15.
	/// </summary>
	public Texture2D changegameScaled(int x, int y) {
		int add = 2;
		int small = x;
		if(y < x) small = y;
		// The extra 2 keeps a visible radius on very small boxes: a 10x10 box gets (int)1.25+2 =
		// 3.
		int round = (int) (small *0.125f) + add ;
		if(round > 20) round = 20;
	    mnRoundness = round;
	    
		StarlingTexture mpTextureBack = new StarlingTexture(x,y);
  		mpTextureBack.SetPixelsMatt(20,20,20,188);
  		mpTextureBack.AppendCornerRounded(round);  // black - underlayer 1
  		
  		StarlingTexture mpTextureFrame = new StarlingTexture((int)(x * 0.9667f),(int)(y * 0.9667f));
  		mpTextureFrame.SetPixelsMatt(255,255,255,255, 0,100,0,255);  
  		mpTextureFrame.AppendCornerRounded((int)(round * 0.94f)); 					  // frame , chinfuse green
  		// Every offset adds the same 2 pixels. On small boxes the percentage part truncates to 0,
  		// but the layers still step inward.
  		mpTextureBack.AppendTextureInline(mpTextureFrame, (int)(x * 0.0117f) + add,(int)(y * 0.0117f) + add);
  		
  		StarlingTexture mpTextureFace = new StarlingTexture((int)(x * 0.9375f),(int)(y * 0.9277f));
  		mpTextureFace.SetPixelsMatt(240,240,50,255, 0, 150, 0,255); //ching fuse greem to bright yellow
  		mpTextureFace.AppendCornerRounded((int)(round * 0.875f));
  		mpTextureBack.AppendTextureInline(mpTextureFace, (int)(x * 0.0234f) + add,(int)(y * 0.0234f) + add);
  		
  		StarlingTexture mpTextureShine = new StarlingTexture((int)(x * 0.9082f),(int)(y * 0.478f));
  		mpTextureShine.SetPixelsMatt(255,255,255,100, 245,255,245,160);
  		mpTextureShine.AppendCornerRounded((int)(round * 1.3f));
  		mpTextureBack.AppendTextureInline(mpTextureShine, (int)(x * 0.039f) + add,(int)(y * 0.039f) + add);
  		
  		mpTexture = mpTextureBack.GetTexture();
  		mpTexture.filterMode = FilterMode.Bilinear;
  		
  		return mpTexture;
	}
	
	/// <summary>
	/// Alias that returns the changegameRed texture, including its side effects on mpTexture and
	/// mnRoundness.
	/// </summary>
	public Texture2D redButton(int x, int y) {
		return changegameRed(x, y);
	}
}
