using UnityEngine;
using System;

public class GameRound{
    public int state;
    public double stateStartTime;
    public KenoGame game;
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
        long total = game.playerData.O2627();
        long returned = game.playerData.O2634();
        double ratio = (double)returned/(double)total;
        return ratio;
    }

    public void setState(int newState){
        this.state = newState;
        this.stateStartTime = Utils.getTimestamp();
    }

    public void update(){
        double SINCETIME = Utils.getTimestamp() - stateStartTime;

        speed = game.earlyMouseDownY;
        
        if(state == 100){
            setState(200);
            return;
        }
        
        if(state == 200 && SINCETIME > 1){
            setState(100);
        }

        if(state == 500){
            if(game.tabBar.O1683() == false)
            {
                game.hud.showStatus = true;
                
                game.tabBar.O1689();

                game.tabBar.O1686();

                game.hud.isActive = true;
            }
            setState(550);
        }

        if(state == 550 && game.tabBar.O1683()){
            setState(700);
        }
        
        if(state == 700 && game.statsBar.O2832() && game.tabBar.O1683()){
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

            if(game.showStatsBar){
                game.hud.RemarkSpots();
            }

            int holdSpot = game.hud.GetMarkedCount();
            long requiredSpot = game.gameField.O2599();

            if(holdSpot < requiredSpot){
                UtilsAudio.play_wrong();
                
                game.popDialog.show("MARK MORE SPOTS","Mark atleast "+requiredSpot+" before hitting START");
                setState(550);
                return;
            }

            game.statsBar.O2840(0);
            game.statsBar.O2834();
            
            long staticBet = (long)game.hud.GetTotalBet();
            long chipsRemaining = game.playerData.O2613();
            
            if(chipsRemaining < staticBet){
                if(game.tabBar.O1679){
                    game.tabBar.O1679 = false;
                }else{
                    UtilsAudio.play_wrong();
                    game.popDialog.show("REDUCE YOUR BET","REDUCE YOUR DENOMINATION\nYOU DONT HAVE ENOUGH TO BET");
                    game.hud.AddDrawnNumber(1);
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
            game.gameField.O2606();
            
            bool adShown = game.store.tryShow();

            if(adShown && game.tabBar.O1679){
                game.tabBar.O1679 = false;
            }
            
            game.tabBar.O1680 = true;

            //DEDUCT BET TODAY DUDE!
            long staticBet = (long)game.hud.GetTotalBet();
            game.playerData.O2628(staticBet);
            game.playerData.O2642(1);
            game.playerData.O2649(1);
            
            game.playerData.O2614(staticBet*-1);
            game.hud.isActive = false;
            
            game.topHud.O1624();
            
            game.hud.ClearDrawn();

            game.kenoParameters.O1648();

            bool[] spots = game.hud.GetMarkedSpots();

            long sinceChange = game.playerData.O2648();

            long minCycles = game.networkConfig.getAdjHL();
            Double startOdds = game.networkConfig.getAdjHV();
            Double endOdds = game.networkConfig.getAdjSV();
            shuffleMode = "SD";
            double usingOdds = endOdds;

            double getRNG = getPayoutRatio();

            double dvStart = game.networkConfig.getDvlR();
            
            double dvEnd = game.networkConfig.getDvlS();
            
            double anStart = game.networkConfig.getAngR();
            
            double anEnd = game.networkConfig.getAngS();
            
            double grStart = game.networkConfig.getGrdR();
            
            double grEnd = game.networkConfig.getGrdS();
            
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

            game.kenoParameters.O1654(usingOdds
                              ,spots
                              );

            game.kenoParameters.O1642();

            ballsDrawn = 0;
            bonusPay = false;
            setState(1100);

            game.tabBar.O1690();
            game.hud.showStatus = false;
            return;
        }
        
        if(state == 1100){
            int COARD = game.kenoParameters.O1665();
            ballsDrawn++;

            UtilsAudio.play_effect("snd_deal");

            bool hit = game.hud.MarkDrawn(COARD);
            
            game.topHud.O1626(COARD+1,hit);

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

            long COAASHWON = game.hud.GetTotalWin(details);
            long winDisplay = game.hud.GetPayout(details);
            lastWin = COAASHWON;

            game.statsBar.O2840(winDisplay*multiplier);
            game.playerData.O2614(COAASHWON*multiplier);
            game.playerData.O2635(COAASHWON*multiplier);
            
            long C = game.playerData.O2613();
            
            if(C == 0){
                EtceteraAndroid.showAlert("Free Chips!",
                                          "GET FREE CHIPS EVERY 4 HOURS!\nLOOK IN OPTIONS!",
                                          "Okay!");
            }

            long staticBet = game.hud.GetTotalBet();
            long PIN = COAASHWON*multiplier;
            long TPI = game.playerData.O2627();
            long TPO = game.playerData.O2634();
            long DenomPenny = game.playerData.O2620();
            
            //COLLECT THE OTHER STATS
            long autoFlag = 0;//AUTO
            if(game.tabBar.O1679){
                autoFlag = 1;
            }

            double PercOut = (double)TPO/(double)TPI;

            string LOG = "GAME_OVER";   
            LOG += "&autoplay="+autoFlag;
            LOG += "&playcount="+game.playerData.O2641();
            LOG += "&cyclecount="+game.playerData.O2648();
            LOG += "&smode="+shuffleMode;
            LOG += "&shuffle="+usedOdds.ToString("N4");
            LOG += "&denomInPennies="+DenomPenny;
            LOG += "&spotCount="+game.hud.GetMarkedCount();
            
            LOG += "&pennies="+C+"&pennyIN=" + staticBet + "&pennyOUT="+PIN;
            LOG += "&totalPennyIN="+TPI;
            LOG += "&totalPennyOUT="+TPO;
            LOG += "&totalPennyRatio="+PercOut.ToString("N4");

            ServerLog.log(LOG);

            game.playerData.save();

            if(game.tabBar.O1679){
                setState(2500);
                return;
            }
            
            setState(500);
        }

        if(state == 2500){
            if(game.topHud.O1630()){
                setState(500);
            }
        }
    }
}
