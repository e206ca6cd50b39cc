/*
 * Builds two Seven poker scenes from code and prints what they do. BuildLayout creates every
 * element path named in elements and places each one at its landscape target. It makes one
 * landscape and one portrait set of target transforms, in the same group and index order, and
 * hands both sets to UIGame6PositionChange. RunLayout clicks the change button twice and prints
 * positions and the onWhirlEvent count. BuildResult makes a seven-card table and a result control
 * whose delegates add timed lines to Calls. RunResult feeds three results through Play, which
 * clears Calls, runs 4 s and prints them.
 */
using System;
using System.Collections.Generic;
using Game6;
using Poker7Proto;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    // Seven poker: the layout change between landscape and portrait, and the result steps.
    public static class Game6Scenes
    {
        /// <summary>
        /// Three groups in order: Top, Mid and Down. An element's group and its index within the
        /// group pick its target in both layouts, so each path must keep its place here.
        /// </summary>
        static readonly string[][] elements =
        {
            new[] { "Top", "Top/Broadcast/Icon" },
            new[] { "Mid/BetAndJackpotText/BetText", "Mid/BetAndJackpotText/JackpotText", "Mid/Center" },
            new[] { "Down/DoubleButton", "Down/CoinButton", "Down/DownBar/DownBg", "Down/DownBar/RoomIdText",
                "Down/DownBar/PlayerNameText", "Down/DownBar/CashText", "Down/DownBar/RoomUniqueIdText", "Down/GameButton" },
        };

        public class LayoutScene
        {
            public UIGame6PositionChange Change;
            public Button ChangeButton;
            /// <summary>
            /// Counts the calls to onWhirlEvent.
            /// </summary>
            public int Whirls;
        }

        public static LayoutScene BuildLayout()
        {
            GameObject root = Build.Root("Game6UI");
            for (int g = 0; g < elements.Length; g++)
                for (int j = 0; j < elements[g].Length; j++)
                {
                    // The scene misses "Down/GameButton": the layout change skips a missing node.
                    if (elements[g][j] == "Down/GameButton") continue;
                    // The landscape target for the same group and index. For example,
                    // Down/CoinButton (group 2, index 1) goes to (-200, -200).
                    GameObject node = Path(root, elements[g][j]);
                    node.transform.localPosition = Target(false, g, j);
                    ((RectTransform)node.transform).sizeDelta = new Vector2(160, 60);
                }
            // Found rather than built, because the loop above has already made JackpotText. Digit
            // i goes to column i / 5 and row i % 5, so digit 0 sits at (-156, 95), digit 4 at
            // (-156, -65) and digit 5 at (-126, 95).
            Transform jackpot = root.transform.Find("Mid/BetAndJackpotText/JackpotText");
            // Landscape shows the jackpot's digits in two columns of five cells.
            for (int i = 0; i < 10; i++)
                ((RectTransform)Build.Node("digit" + i, jackpot.gameObject, -156 + 30 * (i / 5), 95 - 40 * (i % 5)).transform).sizeDelta = new Vector2(30, 40);
            var scene = new LayoutScene { ChangeButton = Build.Add<Button>(root, "ChangeButton") };
            // The landscape set is passed as mHorizontalTf and the portrait set as mVerticalTf.
            scene.Change = root.AddComponent<UIGame6PositionChange>()
                .Set("mChangeButton", scene.ChangeButton)
                .Set("mHorizontalTf", Layout(root, false))
                .Set("mVerticalTf", Layout(root, true));
            scene.Change.onWhirlEvent = () => scene.Whirls++;
            root.SetActive(true);
            return scene;
        }

        // Landscape targets lie in rows; portrait ones in columns, turned by 90 degrees and scaled down.
        static Vector3 Target(bool vertical, int group, int index) =>
            vertical ? new Vector3(-200 + 60 * index, 500 - 400 * group, 0) : new Vector3(-300 + 100 * index, 300 - 250 * group, 0);

        /// <summary>
        /// Makes one group node per entry in elements and one target per path, Down/GameButton
        /// included. Target j of group g therefore matches elements[g][j] even where the scene node
        /// is missing.
        /// </summary>
        static Transform Layout(GameObject root, bool vertical)
        {
            GameObject layout = Build.Node(vertical ? "VerticalLayout" : "HorizontalLayout", root);
            for (int g = 0; g < elements.Length; g++)
            {
                GameObject group = Build.Node("group" + g, layout);
                for (int j = 0; j < elements[g].Length; j++)
                {
                    // For example, Top (group 0, index 0) goes to (-300, 300) in landscape and to
                    // (-200, 500) in portrait.
                    Vector3 p = Target(vertical, g, j);
                    Transform target = Build.Node("target" + j, group, p.x, p.y).transform;
                    // Portrait targets turn 90 degrees about z, scale to 0.8 and get size 120 by
                    // 60. Landscape targets keep no turn, scale one and size 160 by 60.
                    target.localRotation = Quaternion.Euler(0, 0, vertical ? 90 : 0);
                    target.localScale = vertical ? new Vector3(0.8f, 0.8f, 1) : Vector3.one;
                    ((RectTransform)target).sizeDelta = vertical ? new Vector2(120, 60) : new Vector2(160, 60);
                }
            }
            return layout.transform;
        }

        /// <summary>
        /// Walks the slash-separated path from root, reusing any child that already exists and
        /// creating a missing one. Shared prefixes such as Mid/BetAndJackpotText are therefore made
        /// once.
        /// </summary>
        static GameObject Path(GameObject root, string path)
        {
            GameObject node = root;
            foreach (string part in path.Split('/'))
                node = node.transform.Find(part)?.gameObject ?? Build.Node(part, node);
            return node;
        }

        public static void RunLayout()
        {
            LayoutScene scene = BuildLayout();
            PrintLayout(scene, "start");
            // Two clicks, each followed by 0.6 s before the layout is printed.
            for (int click = 1; click <= 2; click++)
            {
                EngineHost.Click(scene.ChangeButton.gameObject);
                EngineHost.Run(0.6f);
                PrintLayout(scene, "after click " + click);
            }
            // Asks for the layout type already shown. The count printed next shows whether
            // onWhirlEvent fired again.
            scene.Change.UIPositionChange(scene.Change.CurPositionType);
            Console.WriteLine("asked for the shown layout again: onWhirlEvent count " + scene.Whirls);
        }

        static void PrintLayout(LayoutScene scene, string title)
        {
            Transform t = scene.Change.transform;
            Console.WriteLine($"-- {title}: {scene.Change.CurPositionType}, onWhirlEvent count {scene.Whirls}");
            foreach (string path in new[] { "Top", "Mid/Center", "Down/CoinButton" })
                Console.WriteLine($"{path}: position {t.Find(path).position} rotation {t.Find(path).rotation} scale {t.Find(path).localScale}");
            Transform jackpot = t.Find("Mid/BetAndJackpotText/JackpotText");
            // Digits 5 to 9 form the second column. GetChild(i) finds them because the digits are
            // the only children made under JackpotText, in creation order.
            for (int i = 5; i < 10; i++)
                Console.WriteLine($"jackpot digit {i}: {jackpot.GetChild(i).localPosition}");
        }

        public class ResultScene
        {
            public UIGame6ResultControl Control;
            public UIGame6Root Table;
            /// <summary>
            /// Each line holds Time.time to two decimals and then the call with its arguments.
            /// </summary>
            public List<string> Calls = new List<string>();
        }

        // The table with seven card places and the deck, and the result control whose delegates the game UI subscribes.
        public static ResultScene BuildResult()
        {
            GameObject root = Build.Root("Game6Table");
            var images = new Image[7];
            var sprites = new Sprite[52];
            // Seven card images, card0 to card6, and the 52 sprites "Card/0" to "Card/51".
            for (int i = 0; i < images.Length; i++) images[i] = Build.Add<Image>(root, "card" + i);
            for (int i = 0; i < sprites.Length; i++) sprites[i] = Resources.Load<Sprite>("Card/" + i);
            var scene = new ResultScene();
            scene.Table = root.AddComponent<UIGame6Root>()
                .Set("mCardImages", images)
                .Set("mCardSprites", sprites)
                .Set("mDeck", Build.Node("deck", root, 300, 200).transform);
            scene.Control = root.AddComponent<UIGame6ResultControl>();
            // Every delegate below only logs its arguments.
            Action<string> log = call => scene.Calls.Add($"{Time.time:0.00} {call}");
            // A null card list logs as "-".
            scene.Control.OnShowCard = (cards, keys) => log("OnShowCard " + (cards == null ? "-" : string.Join(",", cards)));
            scene.Control.mJpWin = (type, jpType, win) => log($"mJpWin {type} {jpType} {win}");
            scene.Control.mFullWin = win => log("mFullWin " + win);
            scene.Control.mMurniWin = (murni, type, win) => log($"mMurniWin {murni} {type} {win}");
            scene.Control.mShadowWin = win => log("mShadowWin " + win);
            scene.Control.mOnlyWin = (win, type) => log($"mOnlyWin {win} {type}");
            root.SetActive(true);
            return scene;
        }

        /// <summary>
        /// ShowKeyCard holds the first two cards, so a non-null list needs at least two. A null
        /// list gives null key cards. cardType and jPCardType are fixed at 3 and 1.
        /// </summary>
        public static SC_SUBS_COMP_CARDS_RES Result(int[] cards, long winJetton, long murniWin = 0, long jpWin = 0) =>
            new SC_SUBS_COMP_CARDS_RES
            {
                cardList = cards,
                ShowKeyCard = cards == null ? null : new[] { cards[0], cards[1] },
                cardType = 3,
                jPCardType = 1,
                nowPlayer = new PlayerResult { winJetton = winJetton, murniWin = murniWin, jpWin = jpWin },
            };

        public static void RunResult()
        {
            ResultScene scene = BuildResult();
            // The same hand is used for all three results, so only the amounts differ.
            int[] hand = { 1, 5, 9, 13, 17 };
            Play(scene, "a dealt result with murni 50 and win 200", Result(hand, 200, murniWin: 50));
            Play(scene, "a jackpot result of 1000 with win 100", Result(hand, 100, jpWin: 1000));
            Play(scene, "a losing result on the cards shown", Result(hand, 0));
        }

        static void Play(ResultScene scene, string title, SC_SUBS_COMP_CARDS_RES result)
        {
            Console.WriteLine($"-- {title}, at {Time.time:0.00}");
            // Cleared so each printout holds only this result's calls.
            scene.Calls.Clear();
            scene.Control.SetResultData(result, scene.Table);
            // The calls are printed only after the full 4 s, each with its own time.
            EngineHost.Run(4f);
            foreach (string call in scene.Calls) Console.WriteLine(call);
            // A null CurCard prints as "none".
            Console.WriteLine("cards on the table: " + (scene.Table.CurCard == null ? "none (GameCardOver)" : string.Join(",", scene.Table.CurCard)));
        }
    }
}
