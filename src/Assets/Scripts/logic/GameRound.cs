/*
 * Runs a keno round as a numeric state machine polled by update(). The states are: idle and wait
 * (500, 550, 700), a pause (800), bet checks (1000), setup and shuffle (1010), drawing 20 balls by
 * alternating 1100 and 1200, payout and logging (2000), and an autoplay settle wait (2500). Every
 * setState stamps stateStartTime, so each delay is measured from entry into the current state. The
 * machine reads and changes shared game objects: playing field, tab bar, stats bar, pay table,
 * ball machine and player data. It takes the bet before drawing and credits winnings afterwards.
 * The odds given to the ball machine are chosen from network config values by lifetime payout
 * ratio and cycle count.
 */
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
    /// <summary>
    /// Odds chosen in state 1010, kept so state 2000 can log them.
    /// </summary>
    double usedOdds;

    public GameRound(){
        setState(500);
        speed = 1f;
        // The later assignment wins, and update() replaces speed with game.gameSpeed on every call
        // anyway.
        speed = 0.1f;
    }

    /// <summary>
    /// Lifetime won divided by lifetime bet, using double division. A bet of 200 and a win of 150
    /// give 0.75; a zero total bet gives NaN or infinity instead of throwing.
    /// </summary>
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

    /// <summary>
    /// States are tested in ascending order within one call, so a transition without a return can
    /// run the next state's block in the same frame. For example, 500 moves to 550, and 550 can
    /// then move straight to 700.
    /// </summary>
    public void update(){
        double timeInState = Utils.getTimestamp() - stateStartTime;

        speed = game.gameSpeed;
        
        if(state == 100){
            setState(200);
            return;
        }
        
        if(state == 200 && timeInState > 1){
            setState(100);
        }

        // The UI is re-enabled only when no round is requested, but the state always moves on to
        // 550 to wait.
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
        
        // Waits until the previous win display has finished and a round is still wanted.
        if(state == 700 && game.statsBar.isWinShown() && game.tabBar.wantsRound()){
            setState(800);
            return;
        }
        
        if(state == 800){
            float wait = 1.0f;

            // The pause is wait times speed. At speed 0.1 it lasts 0.1 s after a win and 0.025 s
            // otherwise.
            if(lastWin > 0){
                wait = 1.0f;
            }else{

                wait = 0.25f;
            }

            if(timeInState > wait*speed){
                setState(1000);
                return;
            }
        }
        
        if(state == 1000){

            // With quick pick on, spots are re-marked before the count check.
            if(game.quickPickEnabled){
                game.playingField.RemarkSpots();
            }

            int markedSpots = game.playingField.GetMarkedCount();
            long requiredSpots = game.payTable.minimumSpots();

            // Too few marked spots sends the round back to 550 without charging anything.
            if(markedSpots < requiredSpots){
                UtilsAudio.play_wrong();
                
                game.popDialog.show("MARK MORE SPOTS","Mark atleast "+requiredSpots+" before hitting START");
                setState(550);
                return;
            }

            game.statsBar.setWin(0);
            game.statsBar.refreshCredits();
            
            long staticBet = game.playingField.GetTotalBet();
            long chipsRemaining = game.playerData.getPennies();
            
            // If credits are short, autoplay is just switched off. Otherwise the player is warned
            // and the card bet is set to 1. Either way the round returns to idle.
            if(chipsRemaining < staticBet){
                if(game.tabBar.autoPlay){
                    game.tabBar.autoPlay = false;
                }else{
                    UtilsAudio.play_wrong();
                    game.popDialog.show("REDUCE YOUR BET","REDUCE YOUR DENOMINATION\nYOU DONT HAVE ENOUGH TO BET");
                    game.playingField.SetCardBet(1);
                }
                
                setState(500);
                
                return;
            }

            // This is only a local check; the actual deduction happens in state 1010.
            chipsRemaining -= staticBet;

            if(chipsRemaining < 0){
                setState(500);
                return;
            }

            setState(1010);
        }

        if(state == 1010){
            game.payTable.clearHighlights();
            
            // A shown advert also turns autoplay off.
            bool adShown = game.advert.tryShow();

            if(adShown && game.tabBar.autoPlay){
                game.tabBar.autoPlay = false;
            }
            
            game.tabBar.showingResult = true;

            //DEDUCT BET TODAY DUDE!
            long staticBet = game.playingField.GetTotalBet();
            game.playerData.addTotalBet(staticBet);
            game.playerData.addRoundsPlayed(1);
            game.playerData.addCycles(1);
            
            // The bet is taken here, before any ball is drawn; winnings are added only in state
            // 2000.
            game.playerData.addPennies(staticBet*-1);
            game.playingField.isActive = false;
            
            game.drawnBalls.clear();
            
            game.playingField.ClearDrawn();

            game.ballMachine.reset();

            bool[] spots = game.playingField.GetMarkedSpots();

            // Odds selection starts as "SD" with endOdds. Later checks override earlier ones in
            // this order: DV when the ratio is above dvStart, GR when above grStart, AN when below
            // anStart, and finally HP with startOdds while cycles are below minCycles. For
            // example, a ratio of 1.2 with dvStart 1.0 and grStart 1.1 ends in GR, unless cycles
            // are below minCycles, which makes it HP.
            long cycleCount = game.playerData.getCycles();

            long minCycles = game.networkConfig.getAdjHL();
            Double startOdds = game.networkConfig.getAdjHV();
            Double endOdds = game.networkConfig.getAdjSV();
            shuffleMode = "SD";
            double usingOdds = endOdds;

            double payoutRatio = getPayoutRatio();

            double dvStart = game.networkConfig.getDvlR();
            
            double dvEnd = game.networkConfig.getDvlS();
            
            double anStart = game.networkConfig.getAngR();
            
            double anEnd = game.networkConfig.getAngS();
            
            double grStart = game.networkConfig.getGrdR();
            
            double grEnd = game.networkConfig.getGrdS();
            
            if(payoutRatio > dvStart){
                shuffleMode = "DV";
                usingOdds = dvEnd;
            }
            
            if(payoutRatio > grStart){
                shuffleMode = "GR";
                usingOdds = grEnd;
            }

            if(payoutRatio < anStart){
                shuffleMode = "AN";
                usingOdds = anEnd;
            }




            if(cycleCount < minCycles){
                usingOdds = startOdds;
                shuffleMode = "HP";
            }

            usedOdds = usingOdds;

            game.ballMachine.shuffle(usingOdds
                              ,spots
                              );

            // The shuffle and rewind both happen before the first nextBall call in state 1100.
            game.ballMachine.rewind();

            ballsDrawn = 0;
            bonusPay = false;
            setState(1100);

            game.tabBar.roundStarted();
            game.playingField.showStatus = false;
            return;
        }
        
        if(state == 1100){
            // One ball is drawn per visit; 1100 always moves to 1200, which waits before the next
            // ball.
            int drawnNumber = game.ballMachine.nextBall();
            ballsDrawn++;

            UtilsAudio.play_effect("snd_deal");

            bool hit = game.playingField.MarkDrawn(drawnNumber);
            
            // Ball numbers are shown one-based, so drawnNumber 0 displays as 1.
            game.drawnBalls.showBall(drawnNumber+1,hit);

            if(ballsDrawn == 20){
                Debug.Log("Last ball!");

                if(hit){
                    Debug.Log("LAST BALL HIT!!!!!"+drawnNumber);
                }
            }

            setState(1200);
            return;
        }
        
        if(state == 1200){

            float ballDelay = 0.25f*speed;

            // The pause after the 19th ball, just before the last draw, is four times longer: 0.25
            // × speed × 4, which is 0.1 s at speed 0.1.
            if(ballsDrawn == 19){
                ballDelay *= 4;
            }

            if(timeInState > ballDelay){	//DELAY BETWEEN BALLS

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
            long payMultiplier = 1;
            
            // bonusPay is cleared in 1010. When it is true, both win figures are computed with
            // multiplier 4.
            if(bonusPay){
                payMultiplier = 4;
            }

            // cashWon is what gets credited; winDisplay is only shown in the stats bar.
            long cashWon = game.playingField.GetTotalWin(payMultiplier);
            long winDisplay = game.playingField.GetPayout(payMultiplier);
            lastWin = cashWon;

            game.statsBar.setWin(winDisplay*multiplier);
            game.playerData.addPennies(cashWon*multiplier);
            game.playerData.addTotalWon(cashWon*multiplier);
            
            long pennies = game.playerData.getPennies();
            
            // A balance of exactly zero after payout shows the free-chips alert.
            if(pennies == 0){
                EtceteraAndroid.showAlert("Free Chips!",
                                          "GET FREE CHIPS EVERY 4 HOURS!\nLOOK IN OPTIONS!",
                                          "Okay!");
            }

            long staticBet = game.playingField.GetTotalBet();
            long pennyOut = cashWon*multiplier;
            long totalPennyIn = game.playerData.getTotalBet();
            long totalPennyOut = game.playerData.getTotalWon();
            long denomination = game.playerData.getDenomination();
            
            //COLLECT THE OTHER STATS
            long autoFlag = 0;//AUTO
            if(game.tabBar.autoPlay){
                autoFlag = 1;
            }

            double totalRatio = (double)totalPennyOut/(double)totalPennyIn;

            // Builds a query-string fragment; ServerLog.log appends it to its base URL.
            string logMessage = "GAME_OVER";   
            logMessage += "&autoplay="+autoFlag;
            logMessage += "&playcount="+game.playerData.getRoundsPlayed();
            logMessage += "&cyclecount="+game.playerData.getCycles();
            logMessage += "&smode="+shuffleMode;
            logMessage += "&shuffle="+usedOdds.ToString("N4");
            logMessage += "&denomInPennies="+denomination;
            logMessage += "&spotCount="+game.playingField.GetMarkedCount();
            
            logMessage += "&pennies="+pennies+"&pennyIN=" + staticBet + "&pennyOUT="+pennyOut;
            logMessage += "&totalPennyIN="+totalPennyIn;
            logMessage += "&totalPennyOUT="+totalPennyOut;
            logMessage += "&totalPennyRatio="+totalRatio.ToString("N4");

            ServerLog.log(logMessage);

            // Player data is saved once per round, after credits and totals have changed.
            game.playerData.save();

            // Under autoplay, the round waits in 2500 for the drawn balls to settle before going
            // idle. From idle, 550 and 700 start the next round if one is still wanted.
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
