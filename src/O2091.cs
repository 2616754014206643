using System;
using UnityEngine;

public class KenoBall : O486 {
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
	    	Futile.atlasManager.O60 ("kenoFlatBlue", kenoFlatBlue);
	    	
			CItem t1 = new CItem ();
			Texture2D kenoFlatRed = t1.framedBox (264, 264, 229, 0, 0);
			Futile.atlasManager.O60 ("kenoFlatRed", kenoFlatRed);
	    	
	    	texturesCreated = true;
		}
	}
	
	public int createBall(int label_x, int label_y) {
		int val = (8 - label_y) * 10;
		val += label_x;
		val -= 10;

		int real_value = val;
		
		val++;
		
		O730 whiteblue = new O730("whiteblue");
		whiteblue.O763 (new Vector2(0.5f, 0.5f));
		whiteblue.O746 = ballWidth;
		whiteblue.O747 = ballWidth;
		whiteblue.x = 0;
		whiteblue.y = 0;
		x = label_x * whiteblue.O746 + whiteblue.O746 / 2;
		y = label_y * whiteblue.O747 + (whiteblue.O747 / 2);
		if ( label_y > 3 ) {
			y += ballOffset;
		}

		AddChild(whiteblue);

		O559 labelStroke = new O559("HelveticaStroke", String.Empty + val);
		labelStroke.O600 (new Vector2(0.46f, 0.6f));		// rise the number up
		labelStroke.x = whiteblue.x;
		labelStroke.y = whiteblue.y;
		float scaleText = whiteblue.O747 / labelStroke.O581.height;
		labelStroke.O630 = scaleText * 0.65f;
		labelStroke.O631 = scaleText * 0.65f;
		labelStroke.O580 = new Color(1, 1, 1);

		AddChild(labelStroke);
		
		O730 whiteball = new O730("whiteball");
		whiteball.O763 (new Vector2(0.5f, 0.5f));
		whiteball.O746 = ballWidth * 0.8f;
		whiteball.O747 = ballWidth * 0.8f;
		whiteball.x = whiteblue.x;
		whiteball.y = whiteblue.y;
		AddChild(whiteball);
		
		O559 fnTail = new O559("HelveticaStroke", label);
		fnTail.O600 (new Vector2(0.46f, 0.6f));		// rise the number up
		fnTail.x = whiteblue.x;
		fnTail.y = whiteblue.y;
		scaleText = whiteblue.O747 / fnTail.O581.height;
		fnTail.O630 = scaleText * 0.65f;
		fnTail.O631 = scaleText * 0.65f;
		fnTail.O580 = new Color(0, 0, 1);

		fnTail.O628 = false;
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
		O730 whiteblue = (O730)O502(0);
		O559 labelStroke = (O559)O502(1);
		O730 whiteball = (O730)O502(2);
		O559 fnTail = (O559)O502(3);
	
		showFlat = true;
		
		whiteblue.O531 ("kenoFlatBlue");
		labelStroke.O628 = false;
		whiteball.O628 = true;
		fnTail.O628 = true;
		fnTail.O577 = label;

		fnTail.O580 = new Color(0, 0, 1);
	}
	
	public void showUnselected() {
		O730 whiteblue = (O730)O502(0);
		O559 labelStroke = (O559)O502(1);
		O730 whiteball = (O730)O502(2);
		O559 fnTail = (O559)O502(3);
	
		showFlat = false;

		whiteblue.O531 ("whiteblue");
		labelStroke.O628 = true;
		labelStroke.O580 = new Color(1, 1, 0);
		whiteball.O628 = false;
		fnTail.O628 = false;
		fnTail.O577 = "X";		// X
		fnTail.O580 = new Color(0, 0, 1);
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
		O730 whiteblue = (O730)O502(0);
		O559 labelStroke = (O559)O502(1);
		O730 whiteball = (O730)O502(2);
		O559 fnTail = (O559)O502(3);

		bool result = false;
		if ( showFlat ) {
			UtilsAudio.play_effect ("snd_got");
			whiteblue.O531 ("kenoFlatRed");		// red
			bounce();
 			result = true;
			fnTail.O580 = new Color(1, 0, 0);
		} else {
			whiteblue.O531 ("kenoFlatRed");
		}

		return result;
	}

	public void bounce() {
		O696();
		this.scale = 1.5f;
        Go.to(this, 0.2f, new TweenConfig().floatProp("scale", 1f).setEaseType(EaseType.BounceOut));
	}
}
