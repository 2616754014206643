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
        long total = game.playerData.getTotalBet();
        long returned = game.playerData.getTotalWon();
        double ratio = (double)returned/(double)total;
        return ratio;
    }

    public void setState(int newState){
        this.state = newState;
        this.stateStartTime = Utils.getTimestamp();
    }

    public void update(){
        double SINCETIME = Utils.getTimestamp() - stateStartTime;

        speed = game.gameSpeed;
        
        if(state == 100){
            setState(200);
            return;
        }
        
        if(state == 200 && SINCETIME > 1){
            setState(100);
        }

        if(state == 500){
            if(game.tabBar.wantsRound() == false)
            {
                game.playingField.showStatus = true;
                
                game.tabBar.enableButtons();

                game.tabBar.refreshCaptions();

                game.playingField.isActive = true;
            }
            setState(550);
        }

        if(state == 550 && game.tabBar.wantsRound()){
            setState(700);
        }
        
        if(state == 700 && game.statsBar.isWinShown() && game.tabBar.wantsRound()){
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

            if(game.quickPickEnabled){
                game.playingField.RemarkSpots();
            }

            int holdSpot = game.playingField.GetMarkedCount();
            long requiredSpot = game.payTable.minimumSpots();

            if(holdSpot < requiredSpot){
                UtilsAudio.play_wrong();
                
                game.popDialog.show("MARK MORE SPOTS","Mark atleast "+requiredSpot+" before hitting START");
                setState(550);
                return;
            }

            game.statsBar.setWin(0);
            game.statsBar.refreshCredits();
            
            long staticBet = (long)game.playingField.GetTotalBet();
            long chipsRemaining = game.playerData.getPennies();
            
            if(chipsRemaining < staticBet){
                if(game.tabBar.autoPlay){
                    game.tabBar.autoPlay = false;
                }else{
                    UtilsAudio.play_wrong();
                    game.popDialog.show("REDUCE YOUR BET","REDUCE YOUR DENOMINATION\nYOU DONT HAVE ENOUGH TO BET");
                    game.playingField.AddDrawnNumber(1);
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
            game.payTable.clearHighlights();
            
            bool adShown = game.advert.tryShow();

            if(adShown && game.tabBar.autoPlay){
                game.tabBar.autoPlay = false;
            }
            
            game.tabBar.showingResult = true;

            //DEDUCT BET TODAY DUDE!
            long staticBet = (long)game.playingField.GetTotalBet();
            game.playerData.addTotalBet(staticBet);
            game.playerData.addRoundsPlayed(1);
            game.playerData.addCycles(1);
            
            game.playerData.addPennies(staticBet*-1);
            game.playingField.isActive = false;
            
            game.drawnBalls.clear();
            
            game.playingField.ClearDrawn();

            game.ballMachine.reset();

            bool[] spots = game.playingField.GetMarkedSpots();

            long sinceChange = game.playerData.getCycles();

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

            game.ballMachine.shuffle(usingOdds
                              ,spots
                              );

            game.ballMachine.rewind();

            ballsDrawn = 0;
            bonusPay = false;
            setState(1100);

            game.tabBar.roundStarted();
            game.playingField.showStatus = false;
            return;
        }
        
        if(state == 1100){
            int COARD = game.ballMachine.nextBall();
            ballsDrawn++;

            UtilsAudio.play_effect("snd_deal");

            bool hit = game.playingField.MarkDrawn(COARD);
            
            game.drawnBalls.showBall(COARD+1,hit);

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

            long COAASHWON = game.playingField.GetTotalWin(details);
            long winDisplay = game.playingField.GetPayout(details);
            lastWin = COAASHWON;

            game.statsBar.setWin(winDisplay*multiplier);
            game.playerData.addPennies(COAASHWON*multiplier);
            game.playerData.addTotalWon(COAASHWON*multiplier);
            
            long C = game.playerData.getPennies();
            
            if(C == 0){
                EtceteraAndroid.showAlert("Free Chips!",
                                          "GET FREE CHIPS EVERY 4 HOURS!\nLOOK IN OPTIONS!",
                                          "Okay!");
            }

            long staticBet = game.playingField.GetTotalBet();
            long PIN = COAASHWON*multiplier;
            long TPI = game.playerData.getTotalBet();
            long TPO = game.playerData.getTotalWon();
            long DenomPenny = game.playerData.getDenomination();
            
            //COLLECT THE OTHER STATS
            long autoFlag = 0;//AUTO
            if(game.tabBar.autoPlay){
                autoFlag = 1;
            }

            double PercOut = (double)TPO/(double)TPI;

            string LOG = "GAME_OVER";   
            LOG += "&autoplay="+autoFlag;
            LOG += "&playcount="+game.playerData.getRoundsPlayed();
            LOG += "&cyclecount="+game.playerData.getCycles();
            LOG += "&smode="+shuffleMode;
            LOG += "&shuffle="+usedOdds.ToString("N4");
            LOG += "&denomInPennies="+DenomPenny;
            LOG += "&spotCount="+game.playingField.GetMarkedCount();
            
            LOG += "&pennies="+C+"&pennyIN=" + staticBet + "&pennyOUT="+PIN;
            LOG += "&totalPennyIN="+TPI;
            LOG += "&totalPennyOUT="+TPO;
            LOG += "&totalPennyRatio="+PercOut.ToString("N4");

            ServerLog.log(LOG);

            game.playerData.save();

            if(game.tabBar.autoPlay){
                setState(2500);
                return;
            }
            
            setState(500);
        }

        if(state == 2500){
            if(game.drawnBalls.isSettled()){
                setState(500);
            }
        }
    }
}
