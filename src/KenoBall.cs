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
			CItem t; 

			t = new CItem ();
			Texture2D kenoFlatBlue = t.framedBox (264, 264, 0, 0, 229);
	    	Futile.atlasManager.LoadAtlasFromTexture ("kenoFlatBlue", kenoFlatBlue);
	    	
			CItem t1 = new CItem ();
			Texture2D kenoFlatRed = t1.framedBox (264, 264, 229, 0, 0);
			Futile.atlasManager.LoadAtlasFromTexture ("kenoFlatRed", kenoFlatRed);
	    	
	    	texturesCreated = true;
		}
	}
	
	public int createBall(int label_x, int label_y) {
		int val = (8 - label_y) * 10;
		val += label_x;
		val -= 10;

		int real_value = val;
		
		val++;
		
		FSprite whiteblue = new FSprite("whiteblue");
		whiteblue.SetAnchor (new Vector2(0.5f, 0.5f));
		whiteblue.width = ballWidth;
		whiteblue.height = ballWidth;
		whiteblue.x = 0;
		whiteblue.y = 0;
		x = label_x * whiteblue.width + whiteblue.width / 2;
		y = label_y * whiteblue.height + (whiteblue.height / 2);
		if ( label_y > 3 ) {
			y += ballOffset;
		}

		AddChild(whiteblue);

		FLabel labelStroke = new FLabel("HelveticaStroke", String.Empty + val);
		labelStroke.SetAnchor (new Vector2(0.46f, 0.6f));		// rise the number up
		labelStroke.x = whiteblue.x;
		labelStroke.y = whiteblue.y;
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
		
		FLabel fnTail = new FLabel("HelveticaStroke", label);
		fnTail.SetAnchor (new Vector2(0.46f, 0.6f));		// rise the number up
		fnTail.x = whiteblue.x;
		fnTail.y = whiteblue.y;
		scaleText = whiteblue.height / fnTail.textRect.height;
		fnTail.scaleX = scaleText * 0.65f;
		fnTail.scaleY = scaleText * 0.65f;
		fnTail.color = new Color(0, 0, 1);

		fnTail.isVisible = false;
		AddChild(fnTail);
		
		return real_value;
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
		FLabel fnTail = (FLabel)GetChildAt(3);
	
		showFlat = true;
		
		whiteblue.SetElementByName ("kenoFlatBlue");
		labelStroke.isVisible = false;
		whiteball.isVisible = true;
		fnTail.isVisible = true;
		fnTail.text = label;

		fnTail.color = new Color(0, 0, 1);
	}
	
	public void showUnselected() {
		FSprite whiteblue = (FSprite)GetChildAt(0);
		FLabel labelStroke = (FLabel)GetChildAt(1);
		FSprite whiteball = (FSprite)GetChildAt(2);
		FLabel fnTail = (FLabel)GetChildAt(3);
	
		showFlat = false;

		whiteblue.SetElementByName ("whiteblue");
		labelStroke.isVisible = true;
		labelStroke.color = new Color(1, 1, 0);
		whiteball.isVisible = false;
		fnTail.isVisible = false;
		fnTail.text = "X";		// X
		fnTail.color = new Color(0, 0, 1);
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
		FLabel fnTail = (FLabel)GetChildAt(3);

		bool result = false;
		if ( showFlat ) {
			UtilsAudio.play_effect ("snd_got");
			whiteblue.SetElementByName ("kenoFlatRed");		// red
			bounce();
 			result = true;
			fnTail.color = new Color(1, 0, 0);
		} else {
			whiteblue.SetElementByName ("kenoFlatRed");
		}

		return result;
	}

	public void bounce() {
		MoveToFront();
		this.scale = 1.5f;
        Go.to(this, 0.2f, new TweenConfig().floatProp("scale", 1f).setEaseType(EaseType.BounceOut));
	}
}
