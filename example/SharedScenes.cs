/*
 * Builds three small scenes the way a scene loads, with every object made and its fields set under
 * an inactive root that is activated last, then drives each one and prints what it shows. RunLoc
 * prints the labels, changes their keys and prints them again. RunCardClick taps the card at set
 * clock times, before and after double-click is turned off. RunBankRecord clicks each record row
 * in turn and then prints what GameServer recorded as sent.
 */
using System;
using Game19;
using PointGame;
using Server;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    // Labels, the card double-tap and the bank-record rows.
    public static class SharedScenes
    {
        /// <summary>
        /// Keeps the built labels so RunLoc can change their keys and PrintLabels can read their
        /// Text afterwards.
        /// </summary>
        public class LocScene
        {
            public UGUILocText Lobby, ByType;
            public UGUIGame10LocText Game10;
            public UGUIGame19LocText Game19, Game19NoText;
        }

        public static LocScene BuildLoc()
        {
            GameObject root = Build.Root("LocScene");
            var scene = new LocScene
            {
                Lobby = Label<UGUILocText>(root, "LobbyTitle").Set("locID", 1),
                ByType = Label<UGUILocText>(root, "BankTitle").Set("locType", (LocManager.locTypeText)2),
                Game10 = Label<UGUIGame10LocText>(root, "Game10Rule").Set("locID", 4),
                Game19 = Label<UGUIGame19LocText>(root, "Game19Rule").Set("locID", 3),
                // A label set up without its Text: the script checks for it and only logs.
                Game19NoText = Build.Add<UGUIGame19LocText>(root, "Game19NoText").Set("locID", 3),
            };
            root.SetActive(true);
            return scene;
        }

        /// <summary>
        /// The Text is added before T, so T already has a Text beside it on the same object when it
        /// is added.
        /// </summary>
        static T Label<T>(GameObject root, string name) where T : Component
        {
            GameObject go = Build.Node(name, root);
            go.AddComponent<Text>();
            return go.AddComponent<T>();
        }

        public static void RunLoc()
        {
            LocScene scene = BuildLoc();
            Console.WriteLine("language: " + Application.systemLanguage);
            PrintLabels(scene);
            Console.WriteLine("-- keys changed: UpdateText(2), SetLocTextType(1), SetLocKey(4), lobby label UpdateText(5) (no text)");
            scene.ByType.UpdateText(2);
            scene.Game10.SetLocTextType((LocText.Key)1);
            scene.Game19.SetLocKey((TextKey)4);
            scene.Lobby.UpdateText(5);
            PrintLabels(scene);
        }

        static void PrintLabels(LocScene scene)
        {
            // Game19NoText is left out because it has no Text, so GetComponent<Text>() would give
            // null here; line breaks print as \n so each label stays on one output line.
            foreach (Component label in new Component[] { scene.Lobby, scene.ByType, scene.Game10, scene.Game19 })
                Console.WriteLine(label.name + ": \"" + label.GetComponent<Text>().text.Replace("\n", "\\n") + "\"");
        }

        internal static Point3DCardClick BuildCard(Action onDoubleClick)
        {
            GameObject root = Build.Root("PointGame");
            Point3DCardClick card = Build.Add<Point3DCardClick>(root, "Card3D");
            card.OnDoubleClick = onDoubleClick;
            root.SetActive(true);
            return card;
        }

        public static void RunCardClick()
        {
            Point3DCardClick card = BuildCard(() => Console.WriteLine($"  OnDoubleClick at {Time.time:0.00}"));
            card.EnableDoubleClick();
            // Gaps between taps are 0.1, 0.9, 0.3, 0.15, 0.55, 0.1 and 0.05 seconds, so the times
            // the handler prints show which gaps count as a double tap.
            foreach (float t in new[] { 1.0f, 1.1f, 2.0f, 2.3f, 2.45f, 3.0f, 3.1f, 3.15f })
            {
                // Until steps the engine in frames of at most 1/60 s, so whatever the card does
                // each frame runs between taps.
                Build.Until(t);
                Console.WriteLine($"tap at {Time.time:0.00}");
                EngineHost.Click(card.gameObject);
            }
            card.DisableDoubleClick();
            Console.WriteLine("-- double-click disabled");
            // After DisableDoubleClick the same 0.1 s gap is tapped again, to compare with the
            // first pair.
            foreach (float t in new[] { 4.0f, 4.1f })
            {
                Build.Until(t);
                Console.WriteLine($"tap at {Time.time:0.00}");
                EngineHost.Click(card.gameObject);
            }
        }

        // A record page with one row per date; each row holds a "time" label and the click handler beside it.
        internal static UIBankRecordPageWlClick[] BuildBankRecord(params string[] times)
        {
            GameObject root = Build.Root("BankRecordPage");
            var rows = new UIBankRecordPageWlClick[times.Length];
            for (int i = 0; i < times.Length; i++)
            {
                // Rows stack downward 60 units apart: row0 at y 0, row1 at -60, row2 at -120.
                GameObject row = Build.Node("row" + i, root, 0, -60 * i);
                // The time label is a sibling of the handler under the same row, which is where
                // the tap loop below finds it through parent.Find.
                Build.Add<Text>(row, "time").text = times[i];
                rows[i] = Build.Add<UIBankRecordPageWlClick>(row, "detail");
            }
            root.SetActive(true);
            return rows;
        }

        public static void RunBankRecord()
        {
            UIBankRecordPageWlClick[] rows = BuildBankRecord("2024-01-05 13:20", "2024-01-06 09:05", "2024-01-07");
            // Only the middle row gets the NumberGame source; the other rows keep the source the
            // handler starts with.
            rows[1].SetSource(UIBankRecordPageWlClick.RecordSource.NumberGame);
            foreach (UIBankRecordPageWlClick row in rows)
            {
                Console.WriteLine("tap on " + row.transform.parent.name + " (" + row.transform.parent.Find("time").GetComponent<Text>().text + ")");
                EngineHost.Click(row.gameObject);
            }
            Console.WriteLine("-- a click event with no pointerEnter is ignored");
            // Called directly rather than through EngineHost.Click, with a bare PointerEventData
            // whose pointerEnter is unset.
            rows[0].OnPointerClick(new PointerEventData());
            Console.WriteLine("servers got: " + string.Join(" | ", GameServer.Sent));
        }
    }
}
