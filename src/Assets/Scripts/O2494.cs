using System;
using UnityEngine;

public class O2494 : O2682
{
    public TouchScreenKeyboard O2495;
    
    private bool keyboardPending = true;
    
    private int state;
    
    private double stateTime;
    
    private bool typing = false;
    
    private O2802 request;

    public O2494(O2008 theGame) : base(theGame)
{
}

    public void  O2502(float width, float height)
{
    float o2a = 16;
    float o2b = O2686 / 5;
    O814 MyButton2 = O1714.O1715("UPDATE NOW", o2a, 0.6f);
    MyButton2.x = 0;
    MyButton2.y = -O2687 / 2f + o2a;
    
    AddChild(MyButton2);
    O814 MyButton21 = O1714.O1715("UPDATE LATER", o2a, 0.6f);
    MyButton21.x = o2b;
    MyButton21.y = -O2687 / 2f + o2a;
    
    MyButton21.SignalRelease += new O814.ButtonSignalDelegate(this.O2701);
    AddChild(MyButton21);
     
    
}
    
    public void O2505()
    {
        O2689("REDEEM CODE", "TYPE CODE,THEN ENTER");
        
        O2495 = TouchScreenKeyboard.Open("TYPE CODE, THEN ENTER");
        
        O2506();
    }

    
    public void O2506()
    {
        
         keyboardPending = true;

         O2511(100);
         typing = false;
         
    }
    
    public override void createView(float w, float h)
{
    O2693(w, h);

    O2696(w, h);
     
}
    
    
    
    public void O2509(long points){
        
        O2166.O2012.O1940(points);
        O2703.O2710("REDEEM&win=" + points+"&code="+O2684.O577);
    }
    
    
    public void O2511(int newState)
    {
        this.state = newState;
        
        this.stateTime = O2712.O2720();
        
        
    }
    
    
    public void O2513()
{
    
    double elapsed = O2712.O2720() - stateTime;
    if (state == 100 )
    
    {
        {
         
          if (O2495.done) {
              string s1 = O2495.text;
                string s = O2495.text;
                if (O2495.text.Length > 16)
                {
                    s = O2495.text.Substring(0,16);
                    
                }


                O2684.O577 = s;
              
              
              
              O2511(200);
              return;

            }
            else
            {
                
                if (O2495.active)
                {
                    string s = O2495.text;
                  
                    if (O2495.text.Length > 16)
                    {
                        s = O2495.text.Substring(0, 16);

                    }
                    O2684.O577 = s;
                    typing = true;
                }
                
            }

        }
    
    }
    if (state == 200)
    
    {
        O2683.O577 = "SENDING OUT";
        
               
        string s1 =O1835.O1865();
        
	    string url = s1+"/webcheck.php?q=" + Uri.EscapeDataString(O2684.O577 ?? "");
	    request = new O2802();
        
        request.O2806(url);
       
        O2511(210);
        return;
        
    }
    if (state == 210)
    
    {

        O2683.O577 = "CHECKING...";
       
        
        if ((this.request.O2808()) || (this.request.O2809()) )
        {
            
            
            this.O2511(300);
            return;
	    }
        else
            
        if (elapsed > 15)
        {   

        { this.O2511(300);}
            return;
	    }


    
     }     
 

    if (state == 300)
    
    {

        if (this.request.O2809())
        {


            this.O2683.O577 = "ERROR " + this.request.O2810();


        }
        else
        {
            string g = this.request.O2811();
 
            long s = Convert.ToInt64(g);

            if(s==0){

                this.O2683.O577 = "CODE HAS BEEN USED";

            }
            if (s ==1)
            {
                this.O2683.O577 = "BAD CODE";
            }
            
               if (s >10)
               {

                long ss = s;
                   
                   this.O2683.O577 = "AWARD " + ss+" CREDITS";
               

                   this.O2509(ss);
           
            }

        }
        this.O2511(500);
        
    }
    if (state == 500)
    {

      
   }

}

    public override void process()
{
    base.process();

    
    
    this.O2513();
}
}
