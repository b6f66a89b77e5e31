/*
 * Drives the blackjack game through text commands on a scene built by Scene.Start. Each command
 * returns a status line: the screen in brackets, then the buttons it shows. The tests then check
 * Hrac's static credit, stake and insurance fields and the saved settings file. The seed passed to
 * Scene.Start fixes every card, so the points and card counts asserted hold only for the seeds
 * used. Deal is the shared way into a round that has already been dealt.
 */
using UnityEngine;
using Xunit;

public class TableTests
{
    // Plays into the table and deals on a stake of the given chip; the seed decides the cards.
    static GameScene Deal(int seed, string chip = "chip-10", string savedSettings = null)
    {
        var s = Scene.Start(seed, savedSettings);
        s.Command("play");
        s.Command(chip);
        s.Command("deal");
        return s;
    }

    [Fact]
    public void ChipsShowWhatTheCreditAffordsAndMoveItToTheStake()
    {
        var s = Scene.Start();
        // From the default credit of 1000, a 10 chip leaves 990 and stakes 10, and the status
        // gains deal and clear, which need a stake.
        Assert.Equal("[Game] chip-10 chip-50 chip-100 chip-500 chip-1000 undo pause", s.Command("play"));
        Assert.Equal("[Game] chip-5 chip-10 chip-50 chip-100 chip-500 undo deal clear pause", s.Command("chip-10"));
        Assert.Equal((990f, 10), (Hrac.Kredit, Hrac.Vklad));

        // A saved credit of 30 shows chips only up to 10. A hidden 50 chip is refused both as a
        // command and when its button component is called directly, leaving credit and stake
        // unchanged.
        s = Scene.Start(1, Scene.Settings(30));
        Assert.Equal("[Game] chip-1 chip-5 chip-10 undo pause", s.Command("play"));
        Assert.Equal("not shown: chip-50", s.Command("chip-50"));
        s.Table.ButtonZetony.GetComponent<PanelZetony>().ButtonZetony[3].VybratZeton();
        Assert.Equal((30f, 0), (Hrac.Kredit, Hrac.Vklad));
    }

    [Fact]
    public void UndoReturnsTheLastChipAndClearTheWholeStake()
    {
        var s = Scene.Start();
        s.Command("play");
        s.Command("chip-10");
        s.Command("chip-5");
        // Undo hands back only the last chip (the 5), so 10 stays staked.
        s.Command("undo");
        Assert.Equal((990f, 10), (Hrac.Kredit, Hrac.Vklad));
        s.Command("chip-50");
        // Clear returns the whole stake of 10 + 50, bringing the credit back to 1000.
        Assert.Equal("[Game] chip-10 chip-50 chip-100 chip-500 chip-1000 undo pause", s.Command("clear"));
        Assert.Equal((1000f, 0), (Hrac.Kredit, Hrac.Vklad));
    }

    [Fact]
    public void RoundDealsHitsLetsTheDealerDrawBelow18AndPaysTheResult()
    {
        var s = Deal(1);
        Vysledok result = Vysledok.nic;
        int dealer = 0;
        // Reads the dealer's points inside the handler, because after the round settles the hands
        // are emptied, as the last assertion shows.
        s.Game.udalostVysledok += v => { result = v; dealer = s.Dealer.GetBody(); };
        Assert.Equal((2, 2), (s.Player.karty.Count, s.Dealer.karty.Count));
        // The dealer's second card has no sprite yet, so it is face down until the dealer plays.
        Assert.Null(s.Dealer.karty[1].GetComponent<SpriteRenderer>().sprite);
        Assert.Equal("[Game] undo hit stand double surrender pause", s.Status());
        Assert.Equal(12, s.Player.GetBody());

        // 2 and a jack, then a king: bust, and the stake is kept.
        s.Command("hit");
        Assert.Equal(Vysledok.bust, result);
        Assert.Equal("BUST!", s.Table.Bust.text.text);
        // The lost stake of 10 is gone, and the stake goes back to 0 for the next round.
        Assert.Equal((990f, 0), (Hrac.Kredit, Hrac.Vklad));

        // 9 and a jack stand against 6 and 5: the dealer draws to 18 and the win pays 1:1.
        s.Command("chip-100");
        s.Command("deal");
        Assert.Equal(19, s.Player.GetBody());
        Assert.StartsWith("[Game] chip-", s.Command("stand"));
        Assert.Equal((Vysledok.vitazstvo, 18), (result, dealer));
        // Staking 100 takes 990 to 890; a 1:1 win returns the stake plus 100, giving 1090.
        Assert.Equal(1090f, Hrac.Kredit);
        Assert.Empty(s.Player.karty);
    }

    [Fact]
    public void DoubleDoublesTheStakeAndDealsOneCard()
    {
        var s = Deal(53);
        Vysledok result = Vysledok.nic;
        s.Game.udalostVysledok += v => result = v;
        Assert.Equal(9, s.Player.GetBody());
        Assert.Contains(" double ", s.Status());
        s.Command("double", 1);
        // Doubling takes a second 10 from the credit (990 to 980) and deals exactly one card,
        // making three.
        Assert.Equal((980f, 20), (Hrac.Kredit, Hrac.Vklad));
        Assert.Equal(3, s.Player.karty.Count);
        s.Wait(8);
        Assert.Equal(Vysledok.prehra, result);
        Assert.Equal(980f, Hrac.Kredit);
    }

    [Fact]
    public void SurrenderReturnsHalfTheStakeAndOpensANewRound()
    {
        var s = Deal(1, "chip-100");
        Assert.StartsWith("[Game] chip-", s.Command("surrender"));
        // 1000 less 100 staked is 900; half the stake comes back, giving 950.
        Assert.Equal((950f, 0), (Hrac.Kredit, Hrac.Vklad));
    }

    [Fact]
    public void SplitPlaysEachHandInTurnAndSettlesEachOnItsStake()
    {
        var s = Deal(3);
        int paid = -1, second = 0;
        s.Game.splitHra.udalostVysledokVyhra += v => { paid = v; second = s.Split2.GetBody(); };
        Assert.Contains(" split ", s.Status());
        // Splitting stakes another 10 (990 to 980, 20 in all); while the hands play in turn, only
        // hit and stand are offered.
        Assert.Equal("[Game] hit stand pause", s.Command("split"));
        Assert.Equal((980f, 20), (Hrac.Kredit, Hrac.Vklad));
        Assert.Equal((20, 15), (s.Split1.GetBody(), s.Split2.GetBody()));

        // The first hand stands on 20; the second hits to 22; the dealer ends on 18.
        s.Command("stand");
        Assert.StartsWith("[Game] chip-", s.Command("hit"));
        Assert.Equal((20, 22), (paid, second));
        // The first hand wins 20 on its 10 stake and the second loses its 10, so 980 returns to
        // 1000.
        Assert.Equal(1000f, Hrac.Kredit);
    }

    [Fact]
    public void InsuranceCostsHalfTheStakeAndPaysOnlyOnTheDealersTen()
    {
        // The dealer's ace hides a king.
        var s = Deal(46);
        Assert.Equal("[Game] undo insurance-yes insurance-no", s.Status());
        s.Command("insurance-yes", 0);
        // Insurance costs half of the 10 stake: 990 becomes 985, with 5 held as premium.
        Assert.Equal((985f, 5), (Hrac.Kredit, Hrac.Poistne));
        s.Wait(8);
        Assert.Equal((995f, 0), (Hrac.Kredit, Hrac.Vklad));

        // The dealer's ace hides a 2: the insurance is lost and play goes on.
        s = Deal(38);
        Assert.Equal("[Game] undo hit stand surrender pause", s.Command("insurance-yes"));
        // The 5 premium is lost and cleared, the 10 stake stays, and double is no longer offered.
        Assert.Equal((985f, 0, 10), (Hrac.Kredit, Hrac.Poistne, Hrac.Vklad));

        s = Deal(38);
        Assert.Equal("[Game] undo hit stand surrender pause", s.Command("insurance-no"));
        Assert.Equal((990f, 10), (Hrac.Kredit, Hrac.Vklad));
    }

    [Fact]
    public void GameOverAsksWhenTheCreditIsGoneAndResetsIt()
    {
        // The whole saved credit of 10 is staked, so losing this hand leaves nothing and brings up
        // the game-over prompt.
        var s = Deal(1, "chip-10", Scene.Settings(10));
        Assert.Equal("[Game] undo gameover-yes gameover-no", s.Command("stand"));
        Assert.StartsWith("[Game] chip-", s.Command("gameover-yes"));
        Assert.Equal(500f, Hrac.Kredit);
        Assert.Equal(500, Scene.Saved().Kredit);

        s = Deal(1, "chip-10", Scene.Settings(10));
        s.Command("stand");
        // Declining leads back to the menu, yet the reset credit of 500 has still been saved.
        Assert.Equal("[Menu] play instructions settings about exit", s.Command("gameover-no"));
        Assert.Equal(500, Scene.Saved().Kredit);
    }

    [Fact]
    public void PauseFreezesTheDealAndExitReturnsTheStakeAndSavesTheCredit()
    {
        var s = Scene.Start();
        s.Command("play");
        s.Command("chip-100");
        // Pausing 0.2 into the deal stops it midway; the card count must not grow while paused.
        s.Command("deal", 0.2f);
        Assert.Equal("[Game] undo pause resume music sound backgrounds exit", s.Command("pause", 0));
        int dealt = s.Player.karty.Count + s.Dealer.karty.Count;
        s.Wait(5);
        Assert.Equal(dealt, s.Player.karty.Count + s.Dealer.karty.Count);
        s.Command("resume");
        Assert.Equal((2, 2), (s.Player.karty.Count, s.Dealer.karty.Count));

        s.Command("pause");
        s.Command("exit");
        Assert.Equal("[Game] undo pause resume music sound backgrounds exit", s.Command("exit-no"));
        s.Command("exit");
        Assert.Equal("[Menu] play instructions settings about exit", s.Command("exit-yes"));
        // Leaving through exit-yes returns the 100 stake, saves 1000, and clears the pause flag.
        Assert.Equal((1000f, 0), (Hrac.Kredit, Hrac.Vklad));
        Assert.Equal(1000, Scene.Saved().Kredit);
        Assert.False(GameSettings.JePausa);
    }
}
