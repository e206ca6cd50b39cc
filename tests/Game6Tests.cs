/*
 * Covers Game6's layout switch, which tweens the whole layout between landscape and portrait, and
 * its result control, which plays a finished hand as timed steps on the table. Layout cases read
 * world positions through At and jackpot digit positions through Digit once the tweens have had
 * time to end. Result cases record each step the table receives in scene.Calls and compare them in
 * order after running the clock.
 */
using Example;
using Game6;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class Game6LayoutTests : SceneTest
    {
        static Vector3 At(Game6Scenes.LayoutScene scene, string path) => scene.Change.transform.Find(path).position;

        static Vector3 Digit(Game6Scenes.LayoutScene scene, int i) =>
            scene.Change.transform.Find("Mid/BetAndJackpotText/JackpotText").GetChild(i).localPosition;

        [Fact]
        public void TheChangeButtonMovesTheLayoutToPortraitAndBack()
        {
            Game6Scenes.LayoutScene scene = Game6Scenes.BuildLayout();
            EngineHost.Click(scene.ChangeButton.gameObject);
            // At 0.25 s Top is still moving; by 0.55 s it sits on the portrait target and the mode
            // has switched.
            EngineHost.Run(0.25f);
            Assert.NotEqual(new Vector3(-200, 500, 0), At(scene, "Top"));
            EngineHost.Run(0.3f);
            Assert.Equal(UIGame6PositionChange.enPositionType.VerticalScreen, scene.Change.CurPositionType);
            Assert.Equal(new Vector3(-200, 500, 0), At(scene, "Top"));
            Assert.Equal(new Vector3(0, 0, 90), scene.Change.transform.Find("Mid/Center").rotation.eulerAngles);
            Assert.Equal(new Vector3(-140, -300, 0), At(scene, "Down/CoinButton"));
            // Whirls counts completed switches, so the second click, back to landscape, brings it
            // to 2.
            Assert.Equal(1, scene.Whirls);
            EngineHost.Click(scene.ChangeButton.gameObject);
            EngineHost.Run(0.6f);
            Assert.Equal(new Vector3(-300, 300, 0), At(scene, "Top"));
            Assert.Equal(2, scene.Whirls);
        }

        [Fact]
        public void JackpotDigitsFiveToNineStackByLayoutAndTheShownLayoutIsKept()
        {
            Game6Scenes.LayoutScene scene = Game6Scenes.BuildLayout();
            // Asking for the layout already shown does nothing, so Whirls stays 0.
            scene.Change.UIPositionChange(UIGame6PositionChange.enPositionType.HorizontalScreen);
            Assert.Equal(0, scene.Whirls);
            scene.Change.UIPositionChange(UIGame6PositionChange.enPositionType.VerticalScreen);
            EngineHost.Run(0.6f);
            // Digits stack 40 apart in both layouts: in portrait, digit 5 at -105 and digit 9 at
            // -265 are four steps of -40 apart; in landscape, 95 and 15 are two steps apart.
            Assert.Equal(new Vector3(-156, -105, 0), Digit(scene, 5));
            Assert.Equal(new Vector3(-156, -265, 0), Digit(scene, 9));
            scene.Change.UIPositionChange(UIGame6PositionChange.enPositionType.HorizontalScreen);
            EngineHost.Run(0.6f);
            Assert.Equal(new Vector3(-126, 95, 0), Digit(scene, 5));
            Assert.Equal(new Vector3(-126, 15, 0), Digit(scene, 7));
        }

        [Fact]
        public void ANewChangeCompletesTheRunningTweensFirst()
        {
            Game6Scenes.LayoutScene scene = Game6Scenes.BuildLayout();
            scene.Change.UIPositionChange(UIGame6PositionChange.enPositionType.VerticalScreen);
            EngineHost.Run(0.1f);
            // Switching back 0.1 s into the portrait tween still ends exactly on the landscape
            // positions, because the running tweens are completed before the new ones start.
            scene.Change.UIPositionChange(UIGame6PositionChange.enPositionType.HorizontalScreen);
            EngineHost.Run(0.6f);
            Assert.Equal(new Vector3(-300, 300, 0), At(scene, "Top"));
            Assert.Equal(new Vector3(-126, 95, 0), Digit(scene, 5));
        }
    }

    public class Game6ResultTests : SceneTest
    {
        static readonly int[] Hand = { 1, 5, 9, 13, 17 };

        /// <summary>
        /// Drops each recorded call's text up to its first space, keeping the step name and its
        /// arguments.
        /// </summary>
        static string[] Steps(Game6Scenes.ResultScene scene) =>
            System.Array.ConvertAll(scene.Calls.ToArray(), c => c.Substring(c.IndexOf(' ') + 1));

        [Fact]
        public void ADealtResultShowsCardsThenMurniThenWinAndEndsTheHand()
        {
            Game6Scenes.ResultScene scene = Game6Scenes.BuildResult();
            scene.Control.SetResultData(Game6Scenes.Result(Hand, 200, murniWin: 50), scene.Table);
            // Nothing reaches the table during the first 1.4 s while the five cards are dealt; by
            // 4.4 s all three steps have played and CurCard is cleared as the hand ends.
            EngineHost.Run(1.4f);
            Assert.Empty(scene.Calls);
            EngineHost.Run(3f);
            Assert.Equal(new[] { "OnShowCard 1,5,9,13,17", "mMurniWin 50 3 200", "mOnlyWin 200 3" }, Steps(scene));
            Assert.Null(scene.Table.CurCard);
        }

        [Fact]
        public void FullMurniAndShadowWinsTakeOneStepEachInOrder()
        {
            Game6Scenes.ResultScene scene = Game6Scenes.BuildResult();
            var result = Game6Scenes.Result(Hand, 10, murniWin: 20);
            result.nowPlayer.fullWin = 30;
            result.nowPlayer.shadowWin = 40;
            // With the third argument true, the full, murni and shadow wins each get their own
            // step in that order, ahead of the plain win.
            scene.Control.SetResultData(result, scene.Table, true);
            EngineHost.Run(6f);
            Assert.Equal(new[] { "OnShowCard 1,5,9,13,17", "mFullWin 30", "mMurniWin 20 3 10", "mShadowWin 40", "mOnlyWin 10 3" }, Steps(scene));
        }

        [Fact]
        public void AJackpotKeepsTheHandAndALosePlaysTheLoseClip()
        {
            Game6Scenes.ResultScene scene = Game6Scenes.BuildResult();
            scene.Control.SetResultData(Game6Scenes.Result(Hand, 100, jpWin: 1000), scene.Table);
            EngineHost.Run(4f);
            // 1100 is the win of 100 plus the jackpot of 1000; after the jackpot step no further
            // step comes, and the hand stays on the table.
            Assert.Equal(new[] { "OnShowCard 1,5,9,13,17", "mJpWin 3 1 1100" }, Steps(scene));
            Assert.Equal(Hand, scene.Table.CurCard);

            scene.Calls.Clear();
            scene.Control.SetResultData(Game6Scenes.Result(Hand, 0), scene.Table);
            // The same five cards are already on the table, so no deal time is added and the card
            // step is recorded at once; a win of 0 then plays the lose clip.
            Assert.Single(scene.Calls);
            EngineHost.Run(2f);
            AudioSource music = SoundManager.GetInstance().GetComponent<AudioSource>();
            Assert.True(music.isPlaying);
            Assert.Equal(LocManager.GetInstance().GetAudio(AudioName.SevenPoker_GAME_LOSE), music.clip.name);
            Assert.Equal(Hand, scene.Table.CurCard);
        }

        [Fact]
        public void OnlyTheNewCardsAddDealTimeAndTheyLandOneAfterAnother()
        {
            Game6Scenes.ResultScene scene = Game6Scenes.BuildResult();
            scene.Table.Creat(6f, new[] { 1, 5 });
            EngineHost.Run(1f);
            // Two of the five cards already exist, so only cards 3 to 5 are dealt, each landing
            // one TWEEN_SHOWCARD_TIME after the one before it; the card step waits until the fifth
            // card is at x = 24.
            scene.Control.SetResultData(Game6Scenes.Result(Hand, 0), scene.Table);
            Transform third = scene.Table.transform.Find("card2"), fifth = scene.Table.transform.Find("card4");
            EngineHost.Run(UIGame6Config.TWEEN_SHOWCARD_TIME + 0.05f);
            Assert.Equal(new Vector3(12, 0, 0), third.localPosition);
            Assert.NotEqual(new Vector3(24, 0, 0), fifth.localPosition);
            Assert.Empty(scene.Calls);
            EngineHost.Run(2 * UIGame6Config.TWEEN_SHOWCARD_TIME);
            Assert.Equal(new Vector3(24, 0, 0), fifth.localPosition);
            Assert.Single(scene.Calls);
        }
    }
}
