/*
 * Holds the base class that every scene case derives from and the cases for shared pieces:
 * localised labels, the double-tap card and bank record rows. SceneTest resets EngineHost and
 * captures console output for each case, then restores both. The host, the console and LANG are
 * shared across the process, so parallel runs are switched off for the whole assembly.
 */
using System;
using System.IO;
using Example;
using Game19;
using Server;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Each test starts from an empty scene at time 0.
    public abstract class SceneTest : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can restore the real console after Output has captured the case's
        /// logging.
        /// </summary>
        readonly TextWriter console = Console.Out;
        protected readonly StringWriter Output = new StringWriter();

        protected SceneTest()
        {
            EngineHost.Reset();
            Console.SetOut(Output);
        }

        public void Dispose()
        {
            Console.SetOut(console);
            // Resetting on the way out keeps this case's state from leaking into the next.
            EngineHost.Reset();
        }

        protected static string TextOf(Component c) => c.GetComponent<Text>().text;
    }

    public class LabelTests : SceneTest
    {
        [Fact]
        public void LabelsShowTheirTextsWithMarkupReplaced()
        {
            SharedScenes.LocScene scene = SharedScenes.BuildLoc();
            Assert.Equal("Welcome\nto the lobby", TextOf(scene.Lobby));
            Assert.Equal("Bank record", TextOf(scene.ByType));
            Assert.Equal("English only text", TextOf(scene.Game10));
            Assert.Equal("Win, lose or draw", TextOf(scene.Game19));
            // A key with no text logs this line, and markup in the texts is replaced before
            // display.
            Assert.Contains("loc error---------Game19NoText", Output.ToString());
        }

        [Fact]
        public void PositiveIdWinsOverTypeAndAnIdWithoutTextClears()
        {
            SharedScenes.LocScene scene = SharedScenes.BuildLoc();
            // A positive locID takes precedence over the label's type, and UpdateText(0) falls
            // back to the type's text.
            scene.ByType.locID = 1;
            scene.ByType.ApplyLocalText();
            Assert.Equal("Welcome\nto the lobby", TextOf(scene.ByType));
            scene.ByType.UpdateText(0);
            Assert.Equal("Bank record", TextOf(scene.ByType));
            // Id 5 has no text for any of the three label kinds, so each one is cleared to an
            // empty string.
            scene.Lobby.UpdateText(5);
            scene.Game10.SetLocID(5);
            scene.Game19.SetLocKey((TextKey)5);
            Assert.Equal("", TextOf(scene.Lobby));
            Assert.Equal("", TextOf(scene.Game10));
            Assert.Equal("", TextOf(scene.Game19));
        }

        [Fact]
        public void TheDeviceLanguagePicksTheColumnWithEnglishAsFallback()
        {
            string lang = Environment.GetEnvironmentVariable("LANG");
            Environment.SetEnvironmentVariable("LANG", "zh_CN.UTF-8");
            try
            {
                SharedScenes.LocScene scene = SharedScenes.BuildLoc();
                Assert.NotEqual("Bank record", TextOf(scene.ByType));
                Assert.Equal("English only text", TextOf(scene.Game10));
                Assert.Contains(",", TextOf(scene.Game19));
                Assert.DoesNotContain("{CM}", TextOf(scene.Game19));
            }
            finally
            {
                // Restored in finally so that later cases see the original language even when an
                // assertion fails.
                Environment.SetEnvironmentVariable("LANG", lang);
            }
        }
    }

    public class CardClickTests : SceneTest
    {
        int fired;

        PointGame.Point3DCardClick Card()
        {
            PointGame.Point3DCardClick card = SharedScenes.BuildCard(() => fired++);
            card.EnableDoubleClick();
            return card;
        }

        void TapAt(PointGame.Point3DCardClick card, float time)
        {
            // Until moves the clock to an absolute time, so each tap lands at an exact second.
            Build.Until(time);
            EngineHost.Click(card.gameObject);
        }

        [Fact]
        public void TwoTapsInsideTheWindowFireOnce()
        {
            PointGame.Point3DCardClick card = Card();
            TapAt(card, 1.0f);
            TapAt(card, 1.1f);
            Assert.Equal(1, fired);
        }

        [Fact]
        public void ALateTapBecomesTheFirstAndAPairResets()
        {
            PointGame.Point3DCardClick card = Card();
            TapAt(card, 1.0f);
            // A 0.3 s gap is too long, so the second tap starts a new pair; 1.45 comes 0.15 s
            // later and fires; after that the pair resets, so the tap at 1.5 starts afresh.
            TapAt(card, 1.3f);
            Assert.Equal(0, fired);
            TapAt(card, 1.45f);
            Assert.Equal(1, fired);
            TapAt(card, 1.5f);
            Assert.Equal(1, fired);
        }

        [Fact]
        public void DisablingDropsThePendingTapAndIgnoresTaps()
        {
            PointGame.Point3DCardClick card = Card();
            TapAt(card, 1.0f);
            // Disabling drops the pending tap from 1.0, so after re-enabling, the tap at 1.15 is a
            // first tap again.
            card.DisableDoubleClick();
            TapAt(card, 1.05f);
            TapAt(card, 1.1f);
            card.EnableDoubleClick();
            TapAt(card, 1.15f);
            Assert.Equal(0, fired);
        }
    }

    public class BankRecordTests : SceneTest
    {
        [Fact]
        public void ATapPlaysTheClickAndAsksTheLobbyForThatDate()
        {
            UIBankRecordPageWlClick[] rows = SharedScenes.BuildBankRecord("2024-01-05 13:20");
            EngineHost.Click(rows[0].gameObject);
            // The time part of the row's date is dropped from the request.
            Assert.Equal(new[] { "lobby <- 0x43 2024-01-05 1" }, GameServer.Sent);
            Assert.Contains("[audio] play once", Output.ToString());
        }

        [Fact]
        public void TheSourceRoutesTheRequestAndADateWithoutTimeIsSentWhole()
        {
            UIBankRecordPageWlClick[] rows = SharedScenes.BuildBankRecord("2024-01-06 09:05", "2024-01-07");
            // With NumberGame as the source, the request goes to the number server under its own
            // message; rows left at the default go to the lobby.
            rows[0].SetSource(UIBankRecordPageWlClick.RecordSource.NumberGame);
            EngineHost.Click(rows[0].gameObject);
            EngineHost.Click(rows[1].gameObject);
            // A direct call with a new PointerEventData, whose pointerEnter is unset, adds no
            // request.
            rows[1].OnPointerClick(new PointerEventData());
            Assert.Equal(new[] { "number <- 0x58 2024-01-06 1", "lobby <- 0x43 2024-01-07 1" }, GameServer.Sent);
        }
    }
}
