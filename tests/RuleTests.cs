/*
 * Checks the rules directly: how Kontrola decides a round from both hands and pays for it, how a
 * hand counts aces, and each deck card's face and value.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void KontrolaDecidesAndPays()
    {
        var k = new Kontrola();
        // Arguments are the player's points and card count, then the dealer's: 21 in two cards is
        // a blackjack, 21 in three only a win.
        Assert.Equal(Vysledok.bjHrac, k.GetVysledok(21, 2, 20, 3));
        // GetVyhru pays by the result decided last: a blackjack gives 2.5 times the bet, with 5
        // giving 12 after the half is dropped.
        Assert.Equal(25, k.GetVyhru(10));
        Assert.Equal(12, k.GetVyhru(5));
        Assert.Equal(Vysledok.vitazstvo, k.GetVysledok(21, 3, 20, 2));
        Assert.Equal(20, k.GetVyhru(10));
        Assert.Equal(Vysledok.vitazstvo, k.GetVysledok(15, 3, 23, 3));
        Assert.Equal(Vysledok.remiza, k.GetVysledok(18, 2, 18, 3));
        Assert.Equal(10, k.GetVyhru(10));
        Assert.Equal(Vysledok.remiza, k.GetVysledok(21, 2, 21, 2));
        Assert.Equal(Vysledok.prehra, k.GetVysledok(17, 2, 18, 2));
        Assert.Equal(Vysledok.prehra, k.GetVysledok(20, 2, 21, 3));
        Assert.Equal(0, k.GetVyhru(10));
        // A player over 21 loses even when the dealer busts too.
        Assert.Equal(Vysledok.bust, k.GetVysledok(23, 3, 24, 3));
        Assert.Equal(0, k.GetVyhru(10));
    }

    [Fact]
    public void OneAceCountsElevenWhereTheHandStaysAt21OrBelow()
    {
        var s = Scene.Start();
        int Hand(params Karta[] cards)
        {
            s.Player.karty.Clear();
            foreach (Karta karta in cards)
                s.Player.karty.Add(new GameObject("card").AddComponent<KartaGame>().gameObject);
            for (int i = 0; i < cards.Length; i++)
                s.Player.karty[i].GetComponent<KartaGame>().karta = cards[i];
            return s.Player.GetBody();
        }
        Karta ace = new Karta(11, "eso"), king = new Karta(10, "kral");
        Assert.Equal(18, Hand(new Karta(7, "7"), ace));
        Assert.Equal("8/18", s.Player.GetBodyText());
        // Ace, ace, 5 is 11 + 1 + 5 = 17; with ace, 9, 5 an ace at 11 would make 25, so it counts
        // 1 for 15.
        Assert.Equal(17, Hand(ace, ace, new Karta(5, "5")));
        Assert.Equal(15, Hand(ace, new Karta(9, "9"), new Karta(5, "5")));
        Assert.Equal(21, Hand(ace, king));
        Assert.Equal(22, Hand(king, king, new Karta(2, "2")));
    }

    [Fact]
    public void EachCardOfTheDeckShowsItsOwnFace()
    {
        new BalicekKariet();
        string[] faces = { "ace", "2", "3", "4", "5", "6", "7", "8", "9", "10", "jack", "queen", "king" };
        for (int i = 0; i < 52; i++)
        {
            Karta karta = BalicekKariet.GetKartu(i);
            Assert.Contains("-" + faces[i % 13] + "-of-", karta.sprit.name);
            // Cards run in suits of 13 from the ace. For example, i % 13 = 11 is the queen, worth
            // min(12, 10) = 10.
            Assert.Equal(i % 13 == 0 ? 11 : System.Math.Min(i % 13 + 1, 10), karta.hodnota);
        }
    }
}
