/*
 * Base container for menu panels. It holds the game reference and pushes and pops itself on the
 * game's darkenModel. When isScrollEnabled is set, a vertical drag moves the panel, and each
 * process call then coasts it and eases it back within bounds. HandleMultiTouch sets y directly
 * while dragging and averages the last sixteen move steps into velocity. process applies that
 * velocity after release, decays it, and pulls y toward a range from 0 down to minus the shelf
 * height less the screen height. createView must run before process with scrolling on, because
 * process reads shelf, which createTopShelf creates.
 */
using System;
using UnityEngine;

public class ScrollingMenuPanel : FContainer, FSingleTouchableInterface , FMultiTouchableInterface
{
    public KenoGame game;
    public bool isScrollEnabled = false;
    public float reservedValue1;
    /// <summary>
    /// Average y step per touch move, added to y once per process call after release.
    /// </summary>
    public float velocity = 0f;//a velocity value

    public float reservedValue2;
    public FSprite shelf;

    /// <summary>
    /// y is recomputed from this start point and dragStartPosition on every move, so it is set
    /// absolutely rather than by accumulating steps.
    /// </summary>
    Vector2 touchStartPosition;
    Vector2 dragStartPosition;
    Vector2 targetPosition;
    bool isTouching = false;

    /// <summary>
    /// Ring buffer of the last sixteen move steps, cleared at each touch start.
    /// </summary>
    float[] velocitySamples = new float[16];
    int velocitySampleIndex = 0;
    bool isDragging = false;
    bool isLocked = false;

    public ScrollingMenuPanel(KenoGame owner) : base()
    {
        game = owner;
        EnableMultiTouch();
        EnableSingleTouch();
        for(int i = 0; i < 16; i++)
        {velocitySamples[i] = 0;}
        velocitySampleIndex = 0;
        velocity = 0;
    }

    public void openMenu()
    {
        game.darkenModel.push(this);
    }
    public void closeMenu()
    {     
        game.darkenModel.pop();
    }

    public void lockScrolling()
    {
        // Ends a drag already in progress as well as blocking new ones until unlockScrolling.
        isDragging = false;
        isLocked = true;
    }
    public void unlockScrolling()
    {
        isLocked = false;
    }


    #region FSingleTouchableInterface implementation

    public bool HandleSingleTouchBegan (FTouch touch)
    {
        return true;
    }
    public void HandleSingleTouchMoved (FTouch touch)
    {
    }
    public void HandleSingleTouchEnded (FTouch touch)
    {
    }
    public void HandleSingleTouchCanceled (FTouch touch)
    {
    }
    #endregion
    #region FMultiTouchableInterface implementation

    public bool HandleMultiTouch(FTouch[] touches)
    {
        if( !isScrollEnabled ){ return true; }
        
        isTouching = true;
        
        foreach(FTouch touch in touches)
        {
            if (touch.phase == TouchPhase.Began)
            {                            
                touchStartPosition = touch.position;
                dragStartPosition = GetPosition();
                
                for(int i = 0; i < 16; i++)
                {velocitySamples[i] = 0;}
                
                velocitySampleIndex = 0;
                
                // A locked panel still takes the touch but doesn't drag.
                isDragging = !isLocked;
                
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                if(!isDragging) 
                {
                    continue; 
                }
                
                Vector2 touchDelta = new Vector2();
                touchDelta.y = touch.position.y - touchStartPosition.y;
                
                float previousY = y;
                
                y = dragStartPosition.y + touchDelta.y;
                
                float yStep = y - previousY;
                // Averaging over all sixteen slots, including zeros left from the reset, damps
                // early velocity: three moves of 10 give (10+10+10)/16 = 1.875.
                velocitySamples[velocitySampleIndex] = yStep;
                velocitySampleIndex++;
                
                if(velocitySampleIndex >= 16)
                {   velocitySampleIndex = 0;}
                
                float averageStep = 0;
                
                for(int i = 0; i < 16; i++)
                {
                    averageStep += velocitySamples[i];
                }
                
                averageStep /= 16.0f;
                
                velocity = averageStep;

                        
            } 
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                // velocity keeps its last value, so process coasts the panel after release.
                isDragging = false;
                
                isTouching = false;
            } 
        }
        
        return true;
    }
    
    #endregion
    
    public virtual FSliceSprite createBackground(float width, float height)
    {
        string bgAtlasName = "MS9";
        
        if(! Futile.atlasManager.DoesContainElementWithName(bgAtlasName) )
        {
            CItem textureLoader = new CItem();
            Texture2D newTexture = textureLoader.glassBox((int)(64 * Futile.resourceScale), (int)(64 * Futile.resourceScale));
            Futile.atlasManager.LoadAtlasFromTexture(bgAtlasName, newTexture);
        }
        
        // The 16-unit insets on each side keep the 64-pixel texture's corners unstretched while
        // the middle scales to the requested size.
        FSliceSprite sBackgroundSquare = new FSliceSprite ( bgAtlasName, width, height, 16, 16, 16, 16 );

        sBackgroundSquare.SetAnchor(new Vector2(0.5f, 0.5f));
        sBackgroundSquare.x = 0;
        sBackgroundSquare.y = 0;

        this.AddChild(sBackgroundSquare);

        return sBackgroundSquare;
    }


    public void createTopShelf(float width, float height)
    {
        CItem textureLoader = new CItem();
        Texture2D shelfTexture = textureLoader.Normal_BlockTexture(0,0,0,0);
        Futile.atlasManager.LoadAtlasFromTexture("MenuSystemBG_SMALL", shelfTexture);

        shelf = new FSprite("MenuSystemBG_SMALL");
        shelf.SetAnchor( new Vector2(0f, 0f) );
        
        shelf.width = width; //width;
        shelf.height = height;

        this.AddChild(shelf);  

        targetPosition = GetPosition();
    }
    



    #region Process
    public virtual void process()
    {
        if(!isScrollEnabled)
        {return;}


        if(!isTouching)
        {
            // Coasting decays speed by 1% per call: a velocity of 2 becomes 1.98, then 1.9602.
            y += velocity;
            velocity *= 0.99f;
        }
        
        float damping = 0.8f;
        
        targetPosition.y = y;
        
        // Past the top or bottom limit, the target is clamped to that limit and velocity is cut to
        // 80% on each call.
        if(y > 0)
        {
            targetPosition.y = 0;
            velocity *= damping;
        }
        
        // Lowest allowed y: a shelf 1200 high on a 768 screen gives -(1200 - 768) = -432.
        float minScrollY = (Math.Abs( shelf.height ) - Futile.screen.height) * -1;
        
        if(y < minScrollY)
        {
            targetPosition.y = minScrollY;
            velocity *= damping;
        }
        
        // Eases toward the target by a fraction that grows with distance. At 100 below on a 768
        // screen, the ratio is 1 - 100/768/2 ≈ 0.935, the divisor ≈ 7.48 and the step about 13.4.
        // Inside the limits the distance is 0, so nothing moves.
        float distance = targetPosition.y - y;
        float distanceRatio = Math.Abs(distance) / Futile.screen.height;
        distanceRatio /= 2f;
        distanceRatio = 1f - distanceRatio;
        float divisor = 8f * distanceRatio;
        
        float step = distance / divisor;
        
        y += step;
    }
    #endregion
    #region setup
    public virtual void createView( float width, float height )
    {
        createTopShelf( width, height );
        
        float contentHeight = game.surfaceHeight;
        // Shifts the panel down by the amount the game's surfaceHeight exceeds the given height.
        y = (height - contentHeight) * -1f;
        targetPosition.y = y * -1f;     

    }
    #endregion


}
