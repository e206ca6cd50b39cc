/*
 * Builds a Texas poker seat out of plain GameObjects, hands each part to the seat components
 * through Set calls keyed by field name, and then drives the seat through a scripted hand while
 * printing what its views show. BuildSeat creates the table root, the alert text, the pot, the
 * seat with one or two poker views, the invite and sit-down controls, the chat bubbles and the
 * start-up chip, and it registers the buy-in page prefab. View builds one poker view. Room fills
 * the lobby's room reply and the login user data. Run calls Room first, and calls it again before
 * each sit-down step with only the coin count changed. The helpers On, Child, Cards and PrintSeat
 * only read state.
 */
using System;
using System.Linq;
using ClientProto;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Example
{
    // Texas poker (Game4): one seat of the table with its views, empty-seat controls, chat and start-up chip.
    public static class Game4Scene
    {
        // The elements of one seat view, as its scene file holds them.
        public class ViewParts
        {
            /// <summary>
            /// Run and PrintSeat read these texts to report what the seat shows. Bet is made a
            /// child of Pile, so hiding the pile also hides the bet text.
            /// </summary>
            public Text Name, Stack, Bet, Tip, Result;
            public Transform Pile, Dealer;
            public Image Timer, CardType;
            /// <summary>
            /// Card0 and Card1, in this order, at x -30 and x 30 of the view.
            /// </summary>
            public Image[] Cards;
            public GameObject Win, Fold, Select;
        }

        /// <summary>
        /// Holds every object that one seat scene built, so Run can inspect them after calling the
        /// seat's methods. For a non-self seat, GameView and WatchView are the same object, and
        /// Game and Watch are the same ViewParts.
        /// </summary>
        public class SeatScene
        {
            public UIGame4Player Seat;
            public UIGame4PlayerPoker GameView, WatchView;
            public ViewParts Game, Watch;
            public UIGame4PlayerChip StartUpChip;
            public Text StartUpChipText;
            public UIGame4Talk Talk;
            public GameObject PokerRoot, InviteRoot, SitdownRoot, RightBubble, LeftBubble;
            public Button InviteButton, SitdownButton;
            public Transform Pot;
            public Text AlertText;
        }

        // A seat at (-300, -200) under a table root with the pot and UIGame4Root; a non-self seat has one view for both modes.
        public static SeatScene BuildSeat(bool self)
        {
            // Run later hides this root through the seat's parent before it builds a second table.
            GameObject root = Build.Root("Game4UI");
            // The pot sits at (0, 150) on the table root; Run passes it to LockTable as the
            // target.
            var s = new SeatScene { Pot = Build.Node("Pot", root, 0, 150).transform };
            s.AlertText = Hidden(Build.Add<Text>(root, "AlertText"));
            // The alert text starts hidden and is handed to UIGame4Root as mAlertText. Run reads
            // it after a sit-down click made with too few coins.
            Build.Add<UIGame4Root>(root, "UIGame4Root").Set("mAlertText", s.AlertText);
            GameObject seat = Build.Node("Seat", root, -300, -200);
            s.PokerRoot = Build.Node("PokerRoot", seat);
            // View fills s.Game through out and returns the poker component.
            s.GameView = View(s.PokerRoot, "GameView", out s.Game);
            // A non-self seat reuses the game view as its watch view, and the next line points
            // Watch at the same parts. Either mode then reads one set of objects.
            s.WatchView = self ? View(s.PokerRoot, "WatchView", out s.Watch) : s.GameView;
            if (!self) s.Watch = s.Game;
            // The invite and sit-down roots both start hidden. Each holds a Button named "Button",
            // which Run clicks.
            s.InviteRoot = Hidden(Build.Node("InviteRoot", seat));
            s.InviteButton = Build.Add<Button>(s.InviteRoot, "Button");
            s.SitdownRoot = Hidden(Build.Node("SitdownRoot", seat));
            s.SitdownButton = Build.Add<Button>(s.SitdownRoot, "Button");
            // "jiantou" at (0, 50) is the only extra child of the sit-down root. Run and PrintSeat
            // find it by that name.
            Build.Node("jiantou", s.SitdownRoot, 0, 50);
            GameObject talk = Build.Node("Talk", seat, 0, 120);
            s.Talk = talk.AddComponent<UIGame4Talk>();
            // Both bubbles go through the same steps: Right sits at x 80 and Left at x -80. The
            // field names become mRightBubble, mRightText and mRightImage, and likewise for Left.
            // The picture image starts hidden inside its bubble.
            foreach (string side in new[] { "Right", "Left" })
            {
                GameObject bubble = Hidden(Build.Node(side + "Bubble", talk, side == "Right" ? 80 : -80, 0));
                s.Talk.Set("m" + side + "Bubble", bubble).Set("m" + side + "Text", Build.Add<Text>(bubble, "Text"))
                    .Set("m" + side + "Image", Hidden(Build.Add<Image>(bubble, "Pic")));
                if (side == "Right") s.RightBubble = bubble; else s.LeftBubble = bubble;
            }
            // The start-up chip starts hidden at (0, 60). Its sprite array holds only the
            // "Game4/Chip/fold" sprite.
            GameObject chip = Hidden(Build.Node("StartUpChip", seat, 0, 60));
            s.StartUpChipText = Build.Add<Text>(chip, "Amount");
            s.StartUpChip = chip.AddComponent<UIGame4PlayerChip>().Set("mChipText", s.StartUpChipText)
                .Set("mChipImage", Build.Add<Image>(chip, "Icon")).Set("mChipSprites", new[] { Resources.Load<Sprite>("Game4/Chip/fold") });
            // The seat component gets both views, the three roots, both buttons, the talk and the
            // chip. It sits on the Seat node, whose parent is the table root.
            s.Seat = seat.AddComponent<UIGame4Player>()
                .Set("mUIGame4PlayerPokerGame", s.GameView).Set("mUIGame4PlayerPokerWatch", s.WatchView)
                .Set("mPokerRootObj", s.PokerRoot).Set("mInviteRootObj", s.InviteRoot).Set("mSitdownRootObj", s.SitdownRoot)
                .Set("mInviteButton", s.InviteButton).Set("mSitdownButton", s.SitdownButton)
                .Set("mTalk", s.Talk).Set("mPlayerStartUpChip", s.StartUpChip);
            // The buy-in page's prefab, for UGUIModel.LoadPrefabs.
            GameObject page = Build.Root("UITakeCoinPage");
            // Run reads the Money, Range and TakeCoin texts by name once it finds the page after a
            // sit-down click.
            page.AddComponent<UITakeCoinPage>().Set("mMoneyText", Build.Add<Text>(page, "Money"))
                .Set("mRangeText", Build.Add<Text>(page, "Range")).Set("mTakeCoinText", Build.Add<Text>(page, "TakeCoin"));
            EngineHost.RegisterPrefab(UGUIModel.GetTakeCoinPagePath(), page);
            // The root is activated only after every component has its fields set.
            root.SetActive(true);
            return s;
        }

        /// <summary>
        /// Builds one poker view under parent. It returns the component and, through v, the raw
        /// parts, so callers can read back what the component shows.
        /// </summary>
        static UIGame4PlayerPoker View(GameObject parent, string name, out ViewParts v)
        {
            GameObject go = Build.Node(name, parent);
            v = new ViewParts
            {
                Name = Build.Add<Text>(go, "Name"),
                Stack = Build.Add<Text>(go, "Stack"),
                Pile = Hidden(Build.Node("BetPile", go, 80, 60)).transform,
                Timer = Hidden(Build.Add<Image>(go, "Timer")),
                Cards = new[] { Hidden(Build.Node("Card0", go, -30, 0).AddComponent<Image>()), Hidden(Build.Node("Card1", go, 30, 0).AddComponent<Image>()) },
                CardType = Hidden(Build.Add<Image>(go, "CardType")),
                Win = Hidden(Build.Node("WinMark", go)),
                Fold = Hidden(Build.Node("FoldMark", go)),
                Select = Hidden(Build.Node("SelectMark", go)),
                Tip = Hidden(Build.Add<Text>(go, "Tip")),
                Result = Hidden(Build.Add<Text>(go, "Result")),
                Dealer = Build.Node("Dealer", go, 300, 350).transform, // the table's centre
            };
            // Added after the initializer, because Pile must exist before the bet text can go
            // under it.
            v.Bet = Build.Add<Text>(v.Pile.gameObject, "BetText");
            // The deal animation gets the dealer point and both card transforms, in the order of
            // Cards.
            UIGame4SendCardAnimation deal = Build.Add<UIGame4SendCardAnimation>(go, "SendCard")
                .Set("mDealer", v.Dealer).Set("mCards", v.Cards.Select(c => c.transform).ToArray());
            // The card sprites are "Card/0" to "Card/51", one for each value of Range(0, 52). The
            // card-type sprites are "type0" to "type9".
            return go.AddComponent<UIGame4PlayerPoker>()
                .Set("mNameText", v.Name).Set("mStackText", v.Stack).Set("mBetChipRoot", v.Pile).Set("mBetText", v.Bet)
                .Set("mTimerImage", v.Timer).Set("mCardImages", v.Cards)
                .Set("mCardSprites", Enumerable.Range(0, 52).Select(i => Resources.Load<Sprite>("Card/" + i)).ToArray())
                .Set("mCardBackSprite", Resources.Load<Sprite>("Card/back")).Set("mCardTypeImage", v.CardType)
                .Set("mCardTypeSprites", Enumerable.Range(0, 10).Select(i => Resources.Load<Sprite>("Game4/CardType/type" + i)).ToArray())
                .Set("mWinMark", v.Win).Set("mFoldMark", v.Fold).Set("mSelectMark", v.Select)
                .Set("mTipText", v.Tip).Set("mResultText", v.Result).Set("mSendCardAnimation", deal);
        }

        /// <summary>
        /// Deactivates the object itself or, for a component, its GameObject. It returns the
        /// argument so it can wrap a Build call. A value that is neither a GameObject nor a
        /// Component throws NullReferenceException.
        /// </summary>
        static T Hidden<T>(T o) where T : Object
        {
            (o as GameObject ?? (o as Component).gameObject).SetActive(false);
            return o;
        }

        // The room-enter and login replies, as the servers send them.
        public static void Room(long minGold, long maxGold, long bigBlind, long coins)
        {
            // Sends gameid 4 with the limits as JSON text. For example, Room(1000, 4000, 50, 5000)
            // gives {"minGold":1000,"maxGold":4000,"bigBlind":50}.
            LobbyManager.GetInstance().SetRoomInfo(new SC_CMD_ROOM_ENTER_body
            {
                gameid = 4,
                roomInfo = new RoomInfo { fixRoomPrivate = $"{{\"minGold\":{minGold},\"maxGold\":{maxGold},\"bigBlind\":{bigBlind}}}" },
            });
            // Only the coin count of the user data is set.
            LoginManager.GetInstance().SetUserData(new UserData { coin = coins });
        }

        /// <summary>
        /// Runs a self seat through sitting, bets, cards, results, lock, timer, tip, talk, fold and
        /// stand-up. It then runs an empty seat of another player on a new table through the
        /// sit-down checks. Times passed to EngineHost.Run add up, so each printed label gives the
        /// time since that step's call.
        /// </summary>
        public static void Run()
        {
            // 5000 coins, against minGold 1000 and bigBlind 50.
            Room(1000, 4000, 50, 5000);
            Console.WriteLine("room reply: minGold 1000, maxGold 4000, bigBlind 50; login reply: 5000 coins");
            SeatScene s = BuildSeat(true);
            ViewParts v = s.Game;
            var alice = new RoomMember { id = "u1", name = "Alice", coin = 3000 };
            Console.WriteLine("-- self seat, Game mode: SetUserInfo(Alice, 3000 coins)");
            s.Seat.SetMode(PlayerMode.enPlayerMode_Game, true);
            s.Seat.SetUserInfo(alice, 0, "room42");
            PrintSeat(s);

            Console.WriteLine("-- bets");
            // Every bet call here passes default(FlowerStatus) as its first argument.
            s.Seat.AddTurnChip(default(FlowerStatus), 20);
            Console.WriteLine($"AddTurnChip 20: bet text {v.Bet.text}");
            s.Seat.AddBetChip(default(FlowerStatus), 40);
            Console.WriteLine($"AddBetChip 40: bet text {v.Bet.text}, bet pile {On(v.Pile)}");
            // The turn chip is set to 100 before another 10 is added, and the bet text is printed
            // after both.
            s.Seat.SetTurnChip(100);
            s.Seat.AddBetChip(default(FlowerStatus), 10);
            Console.WriteLine($"SetTurnChip 100 then AddBetChip 10: bet text {v.Bet.text}");

            Console.WriteLine("-- cards");
            s.Seat.ShowCardBack();
            Console.WriteLine($"ShowCardBack: {Cards(v)}, card 0 at {v.Cards[0].transform.position} (the dealer)");
            // The line before prints card 0 at the position labelled as the dealer's. After 0.6 s,
            // both cards' positions are printed again.
            EngineHost.Run(0.6f);
            Console.WriteLine($"0.6 s later: card 0 at {v.Cards[0].transform.position}, card 1 at {v.Cards[1].transform.position}");
            // The card ids 12 and 38 index the 52 sprites loaded in View. The 0.5 s wait is
            // shorter than the 0.6 s run that follows.
            s.Seat.SetBindingID(new[] { 12, 38 }, true, 0.5f);
            Console.WriteLine("SetBindingID(12, 38, face up, wait 0.5 s): " + Cards(v));
            EngineHost.Run(0.6f);
            Console.WriteLine("0.6 s later: " + Cards(v));
            Console.WriteLine("ShowCards on the self seat (meant for the others' seats):");
            s.Seat.ShowCards(new[] { 12, 38 }, true);
            Console.WriteLine("  still shows " + Cards(v));
            s.Seat.ShowCardType(3, 7);
            Console.WriteLine($"ShowCardType(3, 7): card type {On(v.CardType)}, sprite {v.CardType.sprite.name}");

            Console.WriteLine("-- results");
            s.Seat.ShowResultChip(500, 200, 3300);
            Console.WriteLine($"ShowResultChip(500, 200, 3300): result {v.Result.text}, chips {v.Stack.text}");
            s.Seat.ShowPotResult(new PotCmpRes { winChip = 450 });
            Console.WriteLine($"ShowPotResult(450): result {v.Result.text}, win mark {On(v.Win)}");

            Console.WriteLine($"-- LockTable(true, pot at {s.Pot.position}, clear): bet pile at {v.Pile.position}");
            s.Seat.LockTable(true, s.Pot, true);
            // 0.25 s here plus 0.35 s below gives 0.6 s in all.
            EngineHost.Run(0.25f);
            Console.WriteLine($"0.25 s: bet pile at {v.Pile.position}");
            EngineHost.Run(0.35f);
            Console.WriteLine($"0.6 s: bet pile {On(v.Pile)}, bet text \"{v.Bet.text}\", at {v.Pile.position} (home)");

            Console.WriteLine("-- StartTime(2)");
            // Runs 1 s and then 1.05 s, so the second print comes at 2.05 s, just past the 2 s
            // given.
            s.Seat.StartTime(2);
            EngineHost.Run(1f);
            Console.WriteLine($"1 s: timer {On(v.Timer)}, fill {v.Timer.fillAmount:0.00}");
            EngineHost.Run(1.05f);
            Console.WriteLine($"2 s: timer {On(v.Timer)}");

            Console.WriteLine("-- ShowTip(\"Your turn\", 1.5) and ShowTalk(right, \"Nice hand!\", a picture)");
            s.Seat.ShowTip("Your turn", 1.5f);
            s.Seat.ShowTalk(true, "Nice hand!", new[] { Resources.Load<Sprite>("Game4/Face/smile") });
            Console.WriteLine($"tip {On(v.Tip)} \"{v.Tip.text}\"; right bubble {On(s.RightBubble)} \"{Child(s.RightBubble.transform, "Text")}\", left bubble {On(s.LeftBubble)}");
            // 1.6 s is just past the tip's 1.5 s. The further 1.5 s brings the bubble check to 3.1
            // s.
            EngineHost.Run(1.6f);
            Console.WriteLine($"1.6 s: tip {On(v.Tip)}, right bubble {On(s.RightBubble)}");
            EngineHost.Run(1.5f);
            Console.WriteLine($"3.1 s: right bubble {On(s.RightBubble)}");

            Console.WriteLine("-- FoldCard(30)");
            s.Seat.FoldCard(30);
            PrintSeat(s);
            // The y scale is printed 0.15 s and 0.35 s after FoldCard(30).
            EngineHost.Run(0.15f);
            Console.WriteLine($"start-up chip {On(s.StartUpChip)} \"{s.StartUpChipText.text}\", y scale {s.StartUpChip.transform.localScale.y:0.00}");
            EngineHost.Run(0.2f);
            Console.WriteLine($"0.35 s: y scale {s.StartUpChip.transform.localScale.y:0.00}");
            Console.WriteLine("-- Alice sits again, then StandUp(0)");
            // Same member and chair 0 as the first sit.
            s.Seat.SetUserInfo(alice, 0, "room42");
            s.Seat.StandUp(0);
            PrintSeat(s);
            Console.WriteLine($"start-up chip {On(s.StartUpChip)} (nothing bet, none flies)");
            Console.WriteLine("-- invite click");
            EngineHost.Click(s.InviteButton.gameObject);

            Console.WriteLine("== the table is closed; a new one: another player's seat, empty, in Watch mode");
            // The seat's parent is the Game4UI root, so this hides the whole first table before
            // the second one is built.
            s.Seat.transform.parent.gameObject.SetActive(false);
            s = BuildSeat(false);
            s.Seat.SetMode(PlayerMode.enPlayerMode_Watch, true);
            // A null member with chair 3 makes an empty seat.
            s.Seat.SetUserInfo(null, 3, "room42");
            PrintSeat(s);
            // 99 and 100 sit on either side of 2 × bigBlind 50 = 100, the limit the printed line
            // names.
            foreach (long coins in new long[] { 99, 100 })
            {
                Room(1000, 4000, 50, coins);
                s.Seat.ShowSitdownBtn();
                Console.WriteLine($"coins {coins} (2 x big blind = 100): jiantou {On(s.SitdownRoot.transform.Find("jiantou"))}");
            }
            Console.WriteLine("-- sit-down click with 500 coins (minGold 1000)");
            // 500 coins is below minGold 1000.
            Room(1000, 4000, 50, 500);
            EngineHost.Click(s.SitdownButton.gameObject);
            Console.WriteLine($"alert {On(s.AlertText)}: \"{s.AlertText.text}\"; buy-in page open: {Object.FindObjectOfType<UITakeCoinPage>() != null}");
            Console.WriteLine("-- sit-down click with 5000 coins");
            Room(1000, 4000, 50, 5000);
            EngineHost.Click(s.SitdownButton.gameObject);
            // FindObjectOfType skips inactive objects, so only a page that is active after the
            // click is found.
            UITakeCoinPage page = Object.FindObjectOfType<UITakeCoinPage>();
            Console.WriteLine($"buy-in page: money {Child(page, "Money")}, range {Child(page, "Range")}, takes {Child(page, "TakeCoin")}");
        }

        /// <summary>
        /// Uses activeInHierarchy, so an object under a hidden parent reads "hidden". It accepts
        /// GameObjects and Components, the same as Hidden.
        /// </summary>
        static string On(Object o) => (o as GameObject ?? (o as Component).gameObject).activeInHierarchy ? "shown" : "hidden";

        /// <summary>
        /// Reads the Text on the child found by name. It throws if the child or its Text is
        /// missing.
        /// </summary>
        static string Child(Component c, string name) => c.transform.Find(name).GetComponent<Text>().text;

        /// <summary>
        /// Checks activeSelf only: a hidden card prints "-" and a shown card prints its sprite's
        /// name, so two hidden cards give "cards -, -".
        /// </summary>
        static string Cards(ViewParts v) =>
            "cards " + string.Join(", ", v.Cards.Select(c => c.gameObject.activeSelf ? c.sprite.name : "-"));

        static void PrintSeat(SeatScene s)
        {
            // Uses GameView when that object is itself active, and WatchView otherwise. For a
            // non-self seat the two are the same object.
            UIGame4PlayerPoker view = s.GameView.gameObject.activeSelf ? s.GameView : s.WatchView;
            ViewParts v = view == s.GameView ? s.Game : s.Watch;
            // jiantou is reported only while the sit-down root is itself active.
            Console.WriteLine($"seat {s.Seat.GetChairID()}: poker root {On(s.PokerRoot)}, {view.name} name \"{v.Name.text}\" chips \"{v.Stack.text}\"; "
                + $"invite {On(s.InviteRoot)}, sit-down {On(s.SitdownRoot)}" + (s.SitdownRoot.activeSelf ? $" (jiantou {On(s.SitdownRoot.transform.Find("jiantou"))})" : ""));
        }
    }
}
