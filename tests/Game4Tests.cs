/*
 * Drives one poker seat through a built scene and checks what it shows. Seat first sets the room
 * figures with Game4Scene.Room, then builds a self or other seat, sets its mode and fills it with
 * a member. Later Room calls change those figures on the seat that is already built, and a button
 * press uses the new ones. Chip flights, timers, tips and card flips advance only through
 * EngineHost.Run.
 */
using ClientProto;
using Example;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class Game4SeatTests : SceneTest
    {
        static readonly RoomMember Alice = new RoomMember { id = "u1", name = "Alice", coin = 3000 };

        /// <summary>
        /// Room must come before BuildSeat and SetUserInfo, and it sets 1000, 4000, 50 and 5000
        /// each time, so a case that needs other figures calls Room again afterwards.
        /// </summary>
        static Game4Scene.SeatScene Seat(bool self, PlayerMode mode, RoomMember member)
        {
            Game4Scene.Room(1000, 4000, 50, 5000);
            Game4Scene.SeatScene s = Game4Scene.BuildSeat(self);
            s.Seat.SetMode(mode, true);
            s.Seat.SetUserInfo(member, 2, "room42");
            return s;
        }

        /// <summary>
        /// Gives null when no UITakeCoinPage exists, which is how the cases tell that the buy-in
        /// page never opened.
        /// </summary>
        static string TakeCoin() =>
            Object.FindObjectOfType<UITakeCoinPage>()?.transform.Find("TakeCoin").GetComponent<Text>().text;

        [Fact]
        public void AGameSeatShowsTheMemberAndAnEmptyWatchSeatSitsDownThroughTheBuyInPage()
        {
            Game4Scene.SeatScene s = Seat(true, PlayerMode.enPlayerMode_Game, Alice);
            Assert.True(s.PokerRoot.activeSelf && s.GameView.gameObject.activeSelf);
            Assert.Equal("Alice", s.Game.Name.text);
            Assert.Equal("3000", s.Game.Stack.text);

            s = Seat(false, PlayerMode.enPlayerMode_Watch, null);
            Assert.False(s.PokerRoot.activeSelf || s.InviteRoot.activeSelf);
            Assert.True(s.SitdownRoot.activeSelf);
            EngineHost.Click(s.SitdownButton.gameObject);
            // With 5000 coins against the 4000 figure, the buy-in offered is the smaller one,
            // 4000.
            Assert.Equal("4000", TakeCoin());
        }

        [Fact]
        public void SittingDownBelowMinGoldAlertsAndTheBuyInNeverExceedsTheCoins()
        {
            Game4Scene.SeatScene s = Seat(false, PlayerMode.enPlayerMode_Watch, null);
            // 999 coins is one below 1000, so the click shows the alert and opens no buy-in page.
            Game4Scene.Room(1000, 4000, 50, 999);
            EngineHost.Click(s.SitdownButton.gameObject);
            Assert.True(s.AlertText.gameObject.activeSelf);
            Assert.Equal(LocManager.GetInstance().GetText(LocKey.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH), s.AlertText.text);
            Assert.False(string.IsNullOrEmpty(s.AlertText.text));
            Assert.Null(TakeCoin());
            Game4Scene.Room(1000, 4000, 50, 1500);
            EngineHost.Click(s.SitdownButton.gameObject);
            // 1500 lies between 1000 and 4000, so the offer is capped at the coins.
            Assert.Equal("1500", TakeCoin());
        }

        [Fact]
        public void TheArrowShowsFromTwiceTheBigBlind()
        {
            Game4Scene.SeatScene s = Seat(false, PlayerMode.enPlayerMode_Watch, null);
            GameObject arrow = s.SitdownRoot.transform.Find("jiantou").gameObject;
            // The threshold is twice the big blind of 50: 99 hides the arrow and 100 shows it.
            Game4Scene.Room(1000, 4000, 50, 99);
            s.Seat.ShowSitdownBtn();
            Assert.False(arrow.activeSelf);
            Game4Scene.Room(1000, 4000, 50, 100);
            s.Seat.ShowSitdownButton();
            Assert.True(arrow.activeSelf);
        }

        [Fact]
        public void TurnAndBetChipsAddUpAndSetTurnChipOverwrites()
        {
            Game4Scene.SeatScene s = Seat(true, PlayerMode.enPlayerMode_Game, Alice);
            // Turn and bet chips feed one total shown on Bet, so 20 plus 40 reads 60; SetTurnChip
            // replaces that total, so 100 plus a bet of 10 reads 110.
            s.Seat.AddTurnChip(default(FlowerStatus), 20);
            s.Seat.AddBetChip(default(FlowerStatus), 40);
            Assert.Equal("60", s.Game.Bet.text);
            Assert.True(s.Game.Pile.gameObject.activeSelf);
            Assert.False(s.StartUpChip.gameObject.activeSelf);
            s.Seat.SetTurnChip(100);
            s.Seat.AddBetChip(default(FlowerStatus), 10);
            Assert.Equal(110, s.Seat.GetTurnChip());
            Assert.Equal("110", s.Game.Bet.text);
        }

        [Fact]
        public void FoldingFliesTheChipOnlyForAPositivePotAndRecyclingWaitsUntilItHasGrown()
        {
            Game4Scene.SeatScene s = Seat(true, PlayerMode.enPlayerMode_Game, Alice);
            // A fold of 0 flies no chip but still clears the seat back to the invite state with an
            // empty user ID.
            s.Seat.FoldCard(0);
            Assert.False(s.StartUpChip.gameObject.activeSelf);
            Assert.True(s.InviteRoot.activeSelf);
            Assert.False(s.PokerRoot.activeSelf);
            Assert.Equal("", s.Seat.GetUserID());

            s.Seat.SetUserInfo(Alice, 2, "room42");
            s.Seat.StandUp(30);
            Assert.False(s.PokerRoot.activeSelf);
            Assert.Equal("30", s.StartUpChipText.text);
            EngineHost.Run(0.1f);
            // At 0.1 s the chip is still growing, so RecycleChip leaves it shown; once its scale
            // reaches 1, the next RecycleChip hides it.
            s.Seat.RecycleChip();
            Assert.True(s.StartUpChip.gameObject.activeSelf);
            EngineHost.Run(0.5f);
            Assert.Equal(1f, s.StartUpChip.transform.localScale.y);
            s.Seat.RecycleChip();
            Assert.False(s.StartUpChip.gameObject.activeSelf);
        }

        [Fact]
        public void TipsShowOnlyOnASelfSeatInGameMode()
        {
            // An other seat in game mode and a self seat in watch mode both ignore ShowTip; the
            // tip appears only after the switch to game mode and the refill, and it hides once its
            // 1 s has passed.
            Game4Scene.SeatScene s = Seat(false, PlayerMode.enPlayerMode_Game, Alice);
            s.Seat.ShowTip("Your turn", 1f);
            Assert.False(s.Game.Tip.gameObject.activeSelf);
            s = Seat(true, PlayerMode.enPlayerMode_Watch, Alice);
            s.Seat.ShowTip("Your turn", 1f);
            Assert.False(s.Watch.Tip.gameObject.activeSelf || s.Game.Tip.gameObject.activeSelf);
            s.Seat.SetMode(PlayerMode.enPlayerMode_Game, true);
            s.Seat.SetUserInfo(Alice, 2, "room42");
            s.Seat.ShowTip("Your turn", 1f);
            Assert.Equal("Your turn", s.Game.Tip.text);
            EngineHost.Run(1.1f);
            Assert.False(s.Game.Tip.gameObject.activeSelf);
        }

        [Fact]
        public void TheViewLocksThePileToThePotCountsTheTurnAndShowsResults()
        {
            Game4Scene.SeatScene s = Seat(true, PlayerMode.enPlayerMode_Game, Alice);
            s.Seat.AddBetChip(default(FlowerStatus), 40);
            Vector3 home = s.Game.Pile.position;
            // The pile flies to the pot and back: at 0.25 s it is away from home, and by 0.6 s it
            // is home, hidden and with the bet text cleared.
            s.Seat.LockTable(true, s.Pot, true);
            EngineHost.Run(0.25f);
            Assert.NotEqual(home, s.Game.Pile.position);
            EngineHost.Run(0.35f);
            Assert.Equal(home, s.Game.Pile.position);
            Assert.False(s.Game.Pile.gameObject.activeSelf);
            Assert.Equal("", s.Game.Bet.text);
            Assert.Null(s.Seat.LockTable(false, null));

            s.Seat.StartTime(2);
            EngineHost.Run(1f);
            // A 2 s timer is about half drained after 1 s and hidden just after 2 s.
            Assert.InRange(s.Game.Timer.fillAmount, 0.45f, 0.55f);
            EngineHost.Run(1.05f);
            Assert.False(s.Game.Timer.gameObject.activeSelf);

            s.Seat.SetBindingID(new[] { 12, 38 }, true, 0.5f);
            Assert.Equal("back", s.Game.Cards[0].sprite.name);
            EngineHost.Run(0.6f);
            Assert.Equal("12", s.Game.Cards[0].sprite.name);
            s.Seat.ShowResultChip(500, 700, 2800);
            // -200 is 500 less 700, and the third figure, 2800, becomes the seat's chip count.
            Assert.Equal("-200", s.Game.Result.text);
            Assert.Equal(2800, s.Seat.GetChip());
            s.Seat.SetResultFildCardAni(new CmpPlayer { id = "u2" }, new[] { 1, 2 });
            Assert.False(s.Game.Win.activeSelf);
            s.Seat.ShowPotResult(new PotCmpRes { winChip = 450 });
            Assert.True(s.Game.Win.activeSelf);
        }
    }
}
