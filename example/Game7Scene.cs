/*
 * Builds a Game7 number table with layouts of 24, 36 and 50 numbers and drives UIGame7TableChips
 * through init, betting, bet display, highlight and 3D tilt, printing state after each step.
 * BuildTable sets the root's blind list and one-chip value and loads the sprites. It creates the
 * frames, shadow, mask, table images and highlight, builds each layout with Layout, and passes
 * everything to the table by field name. Run then switches table types, clicks spots before,
 * during and after betting, and prints what the game server was sent. Finally, it feeds chosen
 * values to SetOneBet.
 */
using System;
using Game7;
using Server;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    // The number table: layouts by table type, bets while betting is on, chip sprites, highlight and the 3D tilt.
    public static class Game7Scene
    {
        /// <summary>
        /// The number of outside bets per layout, placed after the numbers. 24, 36 and 50 numbers
        /// give 27, 39 and 53 spots.
        /// </summary>
        public const int ExternCount = 3;

        public class TableScene
        {
            public UIGame7TableChips Table;
            public UIGame7Root Root;
            /// <summary>
            /// Layouts with 24, 36 and 50 number spots.
            /// </summary>
            public UIGame7TableChipsItem Item24, Item36, Item50;
            public GameObject FrameH, FrameV, Shadow, Mask, HighLight;
            public RectTransform TableImgH, TableImgV;
            public Sprite[] ChipSprites;
            public Sprite ErrorSprite, BlueSprite, BorderFull, BorderTornH, BorderTornV;

            // A layout's spot: numbers first, then outside bets; its children are "chip" (Image) and "amount" (Text).
            public Button Spot(UIGame7TableChipsItem item, int index) =>
                item.transform.Find("ChipsH/spot" + index).GetComponent<Button>();
        }

        public static TableScene BuildTable()
        {
            GameObject root = Build.Root("Game7UI");
            // CurAllBlind holds five blinds and CurOneChips is set to 50 as a long. The five chip
            // sprites, chip0 to chip4, are loaded next.
            var s = new TableScene
            {
                Root = root.AddComponent<UIGame7Root>().Set("CurAllBlind", new long[] { 10, 50, 100, 500, 1000 }).Set("CurOneChips", 50L),
                ChipSprites = new Sprite[5],
                ErrorSprite = Resources.Load<Sprite>("Chips/chip_error"),
                BlueSprite = Resources.Load<Sprite>("Table/spot_blue"),
                BorderFull = Resources.Load<Sprite>("Table/border_full"),
                BorderTornH = Resources.Load<Sprite>("Table/border_torn_h"),
                BorderTornV = Resources.Load<Sprite>("Table/border_torn_v"),
            };
            for (int i = 0; i < s.ChipSprites.Length; i++) s.ChipSprites[i] = Resources.Load<Sprite>("Chips/chip" + i);
            GameObject table = Build.Node("TableChips", root);
            s.Table = table.AddComponent<UIGame7TableChips>();
            s.Mask = Build.Node("Mask", table);
            s.FrameH = Build.Add<Image>(table, "FrameH").gameObject;
            s.FrameV = Build.Add<Image>(table, "FrameV").gameObject;
            s.Shadow = Build.Add<Image>(table, "Shadow").gameObject;
            // The frames and the shadow start hidden, as does the highlight below.
            s.FrameH.SetActive(false);
            s.FrameV.SetActive(false);
            s.Shadow.SetActive(false);
            s.TableImgH = (RectTransform)Build.Add<Image>(table, "TableImgH").transform;
            s.TableImgV = (RectTransform)Build.Add<Image>(table, "TableImgV").transform;
            // The same table component is passed to each layout as mTableChips.
            s.Item24 = Layout(table, s.Table, 24);
            s.Item36 = Layout(table, s.Table, 36);
            s.Item50 = Layout(table, s.Table, 50);
            s.HighLight = Build.Node("HighLight", table);
            s.HighLight.SetActive(false);
            s.Table.Set("mTableMaskGo", s.Mask).Set("mTableFrameGoH", s.FrameH).Set("mTableFrameGoV", s.FrameV)
                .Set("mTableShaodwGo", s.Shadow).Set("mTableChipsItem24", s.Item24).Set("mTableChipsItem36", s.Item36)
                .Set("mTableChipsItem50", s.Item50).Set("mTableImgH", s.TableImgH).Set("mTableImgV", s.TableImgV)
                .Set("mHighLightGo", s.HighLight).Set("mChipsSprite", s.ChipSprites).Set("mErrorBetSprite", s.ErrorSprite)
                .Set("mBlueBkgSprite", s.BlueSprite).Set("mBorderFullSprite", s.BorderFull)
                .Set("mBorderTornHSprite", s.BorderTornH).Set("mBorderTornVSprite", s.BorderTornV);
            root.SetActive(true);
            return s;
        }

        // One layout: `numbers` number spots then the outside bets, in a grid on the horizontal chip layer.
        static UIGame7TableChipsItem Layout(GameObject table, UIGame7TableChips tableChips, int numbers)
        {
            // ChipsH holds every spot. ChipsV is created empty and passed only as mVerticalRect.
            GameObject layout = Build.Node("Layout" + numbers, table);
            GameObject chipsH = Build.Node("ChipsH", layout);
            GameObject chipsV = Build.Node("ChipsV", layout);
            // For example, 36 numbers + 3 gives 39 spots.
            int count = numbers + ExternCount;
            var buttons = new Button[count];
            var images = new Image[count];
            var texts = new Text[count];
            for (int i = 0; i < count; i++)
            {
                // Twelve spots per row, 60 apart: spot 13 sits at (60, -60) and spot 38 at (120,
                // -180).
                GameObject spot = Build.Node("spot" + i, chipsH, 60 * (i % 12), -60 * (i / 12));
                spot.AddComponent<Image>().sprite = Resources.Load<Sprite>("Table/spot");
                buttons[i] = spot.AddComponent<Button>();
                images[i] = Build.Add<Image>(spot, "chip");
                texts[i] = Build.Add<Text>(spot, "amount");
            }
            // Ranges split the spot buttons into numbers [0, numbers) and outside bets [numbers,
            // count). The chip images and texts cover every spot, index-aligned with the buttons.
            return layout.AddComponent<UIGame7TableChipsItem>()
                .Set("mNumberSpots", buttons[..numbers]).Set("mExternSpots", buttons[numbers..])
                .Set("mChipImages", images).Set("mChipTexts", texts)
                .Set("mHorizontalRect", (RectTransform)chipsH.transform).Set("mVerticalRect", (RectTransform)chipsV.transform)
                .Set("mTableChips", tableChips);
        }

        public static void Run()
        {
            TableScene s = BuildTable();
            // Inits with 36, then 24, then 36 again, so each switch is printed.
            s.Table.Init(UIGame7TableChipsItem.enTableType.T36);
            PrintInit(s, "Init(T36)");
            s.Table.Init(UIGame7TableChipsItem.enTableType.T24);
            PrintInit(s, "Init(T24)");
            s.Table.Init(UIGame7TableChipsItem.enTableType.T36);
            PrintInit(s, "Init(T36) again");

            Console.WriteLine("-- click on number 7 before StartBet");
            // This click comes before StartBet.
            EngineHost.Click(s.Spot(s.Item36, 7).gameObject);
            s.Table.StartBet();
            Console.WriteLine($"-- StartBet, CurOneChips {s.Root.CurOneChips}; click on number 7, then on outside bet 1");
            EngineHost.Click(s.Spot(s.Item36, 7).gameObject);
            // In the 36 layout, spot 37 (numbers + 1) is outside bet 1.
            EngineHost.Click(s.Spot(s.Item36, 36 + 1).gameObject);
            Console.WriteLine("-- the layout raises a negative index (-1)");
            // Calls the layout's onNumberClickEvent directly with -1.
            s.Item36.onNumberClickEvent(-1);
            s.Table.StopBet();
            Console.WriteLine("-- StopBet; click on number 7");
            EngineHost.Click(s.Spot(s.Item36, 7).gameObject);
            // Prints every message sent during the clicks above.
            Console.WriteLine("game7 server got: " + string.Join(" | ", GameServer.Sent));

            Console.WriteLine("-- SetOneBet (blinds 10, 50, 100, 500, 1000; CurOneChips 50)");
            // Each tuple is (spot, own bet, others' bets, limit, isBlink). The cases are: own -1;
            // own 40, below CurOneChips 50; own 700; own 5; own plus others 600 + 600 = 1200,
            // above limit 1000; outside spot 36 with blink; and own 0 with others -1.
            foreach (var (spot, mine, others, limit, blink) in new[]
            {
                (3, -1L, 30L, 1000L, false), (0, 40L, 30L, 1000L, false), (1, 700L, 0L, 1000L, false),
                (2, 5L, 0L, 1000L, false), (4, 600L, 600L, 1000L, false), (36, 50L, 0L, 1000L, true), (5, 0L, -1L, 1000L, false),
            })
            {
                s.Table.SetOneBet(spot, mine, others, limit, blink);
                Button b = s.Spot(s.Item36, spot);
                Image chip = b.transform.Find("chip").GetComponent<Image>();
                Console.WriteLine($"SetOneBet({spot}, {mine}, {others}, {limit}{(blink ? ", isBlink" : "")}): amount \"{b.transform.Find("amount").GetComponent<Text>().text}\"" +
                    (chip.gameObject.activeSelf ? $", chip {chip.sprite?.name}" : ", chip hidden") + $", spot sprite {b.GetComponent<Image>().sprite.name}");
            }
            s.Table.RemoveAllBlueImg();
            // Spot 36 is the one that was set with blink above.
            Console.WriteLine("RemoveAllBlueImg: spot 36 sprite " + s.Spot(s.Item36, 36).GetComponent<Image>().sprite.name);

            s.Table.SetValueHighLight(5);
            Console.WriteLine($"SetValueHighLight(5): highlight under {s.HighLight.transform.parent.name}, active {s.HighLight.activeSelf}");
            s.Table.RemoveHighLight();
            Console.WriteLine($"RemoveHighLight: active {s.HighLight.activeSelf}");

            Console.WriteLine("-- TableTo3D(true, true)");
            s.Table.TableTo3D(true, true);
            // Runs half of TweenTime, then the other half plus 0.1 s, so the second print comes
            // after the tween's full time.
            EngineHost.Run(UIGame7Config.TweenTime / 2);
            PrintTable(s, "half way");
            EngineHost.Run(UIGame7Config.TweenTime / 2 + 0.1f);
            PrintTable(s, "done");
            Console.WriteLine("chip image rotation: " + Angles(s.Spot(s.Item36, 0).transform.Find("chip").localRotation));
            Console.WriteLine("-- TableTo3D(false, false)");
            // No time is run after this call, so the state is printed at once.
            s.Table.TableTo3D(false, false);
            PrintTable(s, "at once");
            Console.WriteLine("chip image rotation: " + Angles(s.Spot(s.Item36, 0).transform.Find("chip").localRotation));
        }

        static void PrintInit(TableScene s, string title)
        {
            Console.WriteLine($"-- {title}: layouts active 24 {s.Item24.gameObject.activeSelf}, 36 {s.Item36.gameObject.activeSelf}, 50 {s.Item50.gameObject.activeSelf}");
            Console.WriteLine($"frame sprites H {s.FrameH.GetComponent<Image>().sprite.name}, V {s.FrameV.GetComponent<Image>().sprite.name}; shadow image enabled {s.Shadow.GetComponent<Image>().enabled}");
        }

        // Euler angles with -0 printed as 0.
        static Vector3 Angles(Quaternion q) => q.eulerAngles + Vector3.zero;

        static void PrintTable(TableScene s, string title)
        {
            Console.WriteLine($"{title}: frames {s.FrameH.activeSelf}/{s.FrameV.activeSelf}, shadow {s.Shadow.activeSelf}, mask {s.Mask.activeSelf}");
            // Both table images and the 36 layout's two chip rects, each printed with its parent's
            // name.
            foreach (Transform t in new Transform[] { s.TableImgH, s.Item36.GetHorizontalRect(), s.TableImgV, s.Item36.GetVerticalRect() })
                Console.WriteLine($"  {t.parent.name}/{t.name}: position {t.localPosition} rotation {Angles(t.localRotation)} scale {t.localScale}");
        }
    }
}
