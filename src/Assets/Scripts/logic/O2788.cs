using UnityEngine;
using System;

public class GameRound{
    public int state;
    public double stateStartTime;
    public O2008 game;
    public float speed;
    public string shuffleMode = string.Empty;
    public int ballsDrawn;

    public bool bonusPay;
    public long lastWin;
    double usedOdds;

    public GameRound(){
        setState(500);
        speed = 1f;
        speed = 0.1f;
    }

    public double getPayoutRatio(){
        long total = game.O2019.O2627();
        long returned = game.O2019.O2634();
        double ratio = (double)returned/(double)total;
        return ratio;
    }

    public void setState(int newState){
        this.state = newState;
        this.stateStartTime = Utils.getTimestamp();
    }

    public void update(){
        double SINCETIME = Utils.getTimestamp() - stateStartTime;

        speed = game.O2036;
        
        if(state == 100){
            setState(200);
            return;
        }
        
        if(state == 200 && SINCETIME > 1){
            setState(100);
        }

        if(state == 500){
            if(game.O2015.O1683() == false)
            {
                game.O2012.O1919 = true;
                
                game.O2015.O1689();

                game.O2015.O1686();

                game.O2012.O1920 = true;
            }
            setState(550);
        }

        if(state == 550 && game.O2015.O1683()){
            setState(700);
        }
        
        if(state == 700 && game.O2018.O2832() && game.O2015.O1683()){
            setState(800);
            return;
        }
        
        if(state == 800){
            float wait = 1.0f;

            if(lastWin > 0){
                wait = 1.0f;
            }else{

                wait = 0.25f;
            }

            if(SINCETIME > wait*speed){
                setState(1000);
                return;
            }
        }
        
        if(state == 1000){

            if(game.O2038){
                game.O2012.O1967();
            }

            int holdSpot = game.O2012.O1964();
            long requiredSpot = game.O2017.O2599();

            if(holdSpot < requiredSpot){
                UtilsAudio.play_wrong();
                
                game.O2024.show("MARK MORE SPOTS","Mark atleast "+requiredSpot+" before hitting START");
                setState(550);
                return;
            }

            game.O2018.O2840(0);
            game.O2018.O2834();
            
            long staticBet = (long)game.O2012.O1947();
            long chipsRemaining = game.O2019.O2613();
            
            if(chipsRemaining < staticBet){
                if(game.O2015.O1679){
                    game.O2015.O1679 = false;
                }else{
                    UtilsAudio.play_wrong();
                    game.O2024.show("REDUCE YOUR BET","REDUCE YOUR DENOMINATION\nYOU DONT HAVE ENOUGH TO BET");
                    game.O2012.O1957(1);
                }
                
                setState(500);
                
                return;
            }

            chipsRemaining -= staticBet;

            if(chipsRemaining < 0){
                setState(500);
                return;
            }

            setState(1010);
        }

        if(state == 1010){
            game.O2017.O2606();
            
            bool adShown = game.O2027.tryShow();

            if(adShown && game.O2015.O1679){
                game.O2015.O1679 = false;
            }
            
            game.O2015.O1680 = true;

            //DEDUCT BET TODAY DUDE!
            long staticBet = (long)game.O2012.O1947();
            game.O2019.O2628(staticBet);
            game.O2019.O2642(1);
            game.O2019.O2649(1);
            
            game.O2019.O2614(staticBet*-1);
            game.O2012.O1920 = false;
            
            game.O2016.O1624();
            
            game.O2012.O1968();

            game.O2014.O1648();

            bool[] spots = game.O2012.O1942();

            long sinceChange = game.O2019.O2648();

            long minCycles = game.O2025.O2249();
            Double startOdds = game.O2025.O2256();
            Double endOdds = game.O2025.O2263();
            shuffleMode = "SD";
            double usingOdds = endOdds;

            double getRNG = getPayoutRatio();

            double dvStart = game.O2025.O2270();
            
            double dvEnd = game.O2025.O2277();
            
            double anStart = game.O2025.O2284();
            
            double anEnd = game.O2025.O2291();
            
            double grStart = game.O2025.O2298();
            
            double grEnd = game.O2025.O2305();
            
            if(getRNG > dvStart){
                shuffleMode = "DV";
                usingOdds = dvEnd;
            }
            
            if(getRNG > grStart){
                shuffleMode = "GR";
                usingOdds = grEnd;
            }

            if(getRNG < anStart){
                shuffleMode = "AN";
                usingOdds = anEnd;
            }




            if(sinceChange < minCycles){
                usingOdds = startOdds;
                shuffleMode = "HP";
            }

            usedOdds = usingOdds;

            game.O2014.O1654(usingOdds
                              ,spots
                              );

            game.O2014.O1642();

            ballsDrawn = 0;
            bonusPay = false;
            setState(1100);

            game.O2015.O1690();
            game.O2012.O1919 = false;
            return;
        }
        
        if(state == 1100){
            int COARD = game.O2014.O1665();
            ballsDrawn++;

            UtilsAudio.play_effect("snd_deal");

            bool hit = game.O2012.O1970(COARD);
            
            game.O2016.O1626(COARD+1,hit);

            if(ballsDrawn == 20){
                Debug.Log("Last ball!");

                if(hit){
                    Debug.Log("LAST BALL HIT!!!!!"+COARD);
                }
            }

            setState(1200);
            return;
        }
        
        if(state == 1200){

            float MAX_WAIT_BALLS = 0.25f*speed;

            if(ballsDrawn == 19){
                MAX_WAIT_BALLS *= 4;
            }

            if(SINCETIME > MAX_WAIT_BALLS){	//DELAY BETWEEN BALLS

                if(ballsDrawn >= 20){
                    setState(2000);
                    return;
                }


                setState(1100);
                return;
            }
        }
        
        if(state == 2000){
            
            long multiplier = 1;
            long details = 1;
            
            if(bonusPay){
                details = 4;
            }

            long COAASHWON = game.O2012.O1948(details);
            long winDisplay = game.O2012.O1950(details);
            lastWin = COAASHWON;

            game.O2018.O2840(winDisplay*multiplier);
            game.O2019.O2614(COAASHWON*multiplier);
            game.O2019.O2635(COAASHWON*multiplier);
            
            long C = game.O2019.O2613();
            
            if(C == 0){
                EtceteraAndroid.showAlert("Free Chips!",
                                          "GET FREE CHIPS EVERY 4 HOURS!\nLOOK IN OPTIONS!",
                                          "Okay!");
            }

            long staticBet = game.O2012.O1947();
            long PIN = COAASHWON*multiplier;
            long TPI = game.O2019.O2627();
            long TPO = game.O2019.O2634();
            long DenomPenny = game.O2019.O2620();
            
            //COLLECT THE OTHER STATS
            long autoFlag = 0;//AUTO
            if(game.O2015.O1679){
                autoFlag = 1;
            }

            double PercOut = (double)TPO/(double)TPI;

            string LOG = "GAME_OVER";   
            LOG += "&autoplay="+autoFlag;
            LOG += "&playcount="+game.O2019.O2641();
            LOG += "&cyclecount="+game.O2019.O2648();
            LOG += "&smode="+shuffleMode;
            LOG += "&shuffle="+usedOdds.ToString("N4");
            LOG += "&denomInPennies="+DenomPenny;
            LOG += "&spotCount="+game.O2012.O1964();
            
            LOG += "&pennies="+C+"&pennyIN=" + staticBet + "&pennyOUT="+PIN;
            LOG += "&totalPennyIN="+TPI;
            LOG += "&totalPennyOUT="+TPO;
            LOG += "&totalPennyRatio="+PercOut.ToString("N4");

            ServerLog.log(LOG);

            game.O2019.O2129();

            if(game.O2015.O1679){
                setState(2500);
                return;
            }
            
            setState(500);
        }

        if(state == 2500){
            if(game.O2016.O1630()){
                setState(500);
            }
        }
    }
}
