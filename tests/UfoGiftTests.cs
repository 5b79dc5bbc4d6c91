/*
 * Tests the UFO, which flies after an interval and pays a prize when tapped, and the gift button,
 * which appears after a cooldown. UntilUfoFlies shortens the interval and runs frames until the
 * UFO's collider is on. An enabled collider is used throughout as the sign that the UFO is flying
 * and can be tapped.
 */
using UnityEngine;
using Xunit;

public class UfoGiftTests
{
    static Collider2D UfoCollider => TestGame.Get<Collider2D>("UFO_Manager/ufo");

    /// <summary>
    /// Runs frames until a short interval is over and the UFO flies.
    /// </summary>
    static void UntilUfoFlies()
    {
        UFO_Manager.instance.f_interval = 2;
        // That is 2 s at 30 frames a second, plus two spare frames.
        Program.Run(2 * 30 + 2);
        Assert.True(UfoCollider.enabled);
    }

    [Fact]
    public void TappedUfoPaysItsPrizeAndTheNextComesLater()
    {
        TestGame.NewGame();
        UntilUfoFlies();
        // The prize is the hourly profit scaled to f_prizeSeconds: 3600 per hour with 10 prize
        // seconds gives 10.
        double prize = AdV_Manager.Instance.GetProfitHours(1) / 3600d * UFO_Manager.instance.f_prizeSeconds;
        double money = TestGame.Data.f_totalMoney;
        Assert.True(Program.Command("tap UFO_Manager/ufo"));
        Assert.Equal(money + prize, TestGame.Data.f_totalMoney, 6);
        Assert.Equal(1, TestGame.Data.n_ufo_total);
        Assert.True(Program.Find("UFO_Manager/ufo/ufoFX").activeSelf);
        Assert.False(UfoCollider.enabled);
        // A second tap on the disabled UFO must not count.
        Program.Command("tap UFO_Manager/ufo");
        Assert.Equal(1, TestGame.Data.n_ufo_total);
        UntilUfoFlies();
    }

    [Fact]
    public void UntappedUfoLeavesAtTheEndOfItsPath()
    {
        TestGame.NewGame();
        UntilUfoFlies();
        // Runs the whole flight duration in frames plus two, after which the UFO is off screen on
        // either side.
        Program.Run((int)(UFO_Manager.instance.f_duration * 30) + 2);
        Assert.False(UfoCollider.enabled);
        Assert.True(Program.Find("UFO_Manager/ufo").transform.position.x < 0 || Program.Find("UFO_Manager/ufo").transform.position.x > Screen.width);
        Assert.Equal(0, TestGame.Data.n_ufo_total);
    }

    [Fact]
    public void GiftShowsAfterItsCooldownAndGivesItsReward()
    {
        TestGame.NewGame();
        // The cooldown has passed, but the button stays hidden while the tutorial is unfinished.
        TestGame.Data.f_giftTimestamp -= 61;
        Program.Run(1);
        Assert.False(Program.Find("Gift_Handler/btn_gift").activeSelf);
        TestGame.Data.b_tutorialFinished = true;
        Program.Run(1);
        TestGame.Click("Gift_Handler/btn_gift");
        Assert.StartsWith("Gift: ", TestGame.Text("GameManager/txt_toast"));
        Assert.False(Program.Find("Gift_Handler/btn_gift").activeSelf);
        // Claiming moves to the next cooldown: after the restart 299 s is not enough and 301 s is.
        Assert.Equal(1, TestGame.Data.n_giftCooldownIndex);
        TestGame.Restart();
        TestGame.Data.f_giftTimestamp -= 299;
        Program.Run(1);
        Assert.False(Program.Find("Gift_Handler/btn_gift").activeSelf);
        TestGame.Data.f_giftTimestamp -= 2;
        Program.Run(1);
        Assert.True(Program.Find("Gift_Handler/btn_gift").activeSelf);
    }

    [Fact]
    public void GiftCooldownIndexStopsAtTheLast()
    {
        TestGame.NewGame();
        GiftValues gift = FileManager.Instance.GetGiftData();
        TestGame.Data.b_tutorialFinished = true;
        // At the last index, a claim keeps the index there rather than going past the list.
        TestGame.Data.n_giftCooldownIndex = gift.arr_gift_duration.Count - 1;
        TestGame.Data.f_giftTimestamp -= 3600;
        Program.Run(1);
        TestGame.Click("Gift_Handler/btn_gift");
        Assert.Equal(gift.arr_gift_duration.Count - 1, TestGame.Data.n_giftCooldownIndex);
    }
}
