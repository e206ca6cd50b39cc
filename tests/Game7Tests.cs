/*
 * Drives the Game7 betting table, which the constructor builds afresh for each case because xUnit
 * makes a new instance for each one. Clicks on spots become messages in GameServer.Sent only
 * between StartBet and StopBet. GetChipsImg picks a chip sprite from the stakes and the root's
 * chip and blind settings. TableTo3D tilts both table layers and shows the frames once its tween
 * ends.
 */
using Example;
using Game7;
using Server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game7.UIGame7TableChipsItem;

namespace Tests
{
    public class Game7TableTests : SceneTest
    {
        readonly Game7Scene.TableScene scene;

        public Game7TableTests()
        {
            scene = Game7Scene.BuildTable();
        }

        /// <summary>
        /// Each call adds a new Image to Mask as its target, so calls do not share one.
        /// </summary>
        Sprite Pick(long mine, long others, bool isError = false) =>
            scene.Table.GetChipsImg(mine, others, scene.Mask.AddComponent<Image>(), isError);

        [Fact]
        public void ANumberClickWhileBettingSendsTheChosenChip()
        {
            scene.Table.Init(enTableType.T36);
            Assert.True(scene.Item36.gameObject.activeSelf);
            Assert.False(scene.Item24.gameObject.activeSelf || scene.Item50.gameObject.activeSelf);
            Assert.Equal(scene.BorderTornH, scene.FrameH.GetComponent<Image>().sprite);
            Assert.Equal(scene.BorderTornV, scene.FrameV.GetComponent<Image>().sprite);
            EngineHost.Click(scene.Spot(scene.Item36, 7).gameObject);
            scene.Table.StartBet();
            EngineHost.Click(scene.Spot(scene.Item36, 7).gameObject);
            // Spot 37 lies past the 36 numbers, so it goes out under the second message with index
            // 1.
            EngineHost.Click(scene.Spot(scene.Item36, 37).gameObject);
            scene.Table.StopBet();
            EngineHost.Click(scene.Spot(scene.Item36, 7).gameObject);
            Assert.Equal(new[] { "game7 <- 0x701 7 50", "game7 <- 0x702 1 50" }, GameServer.Sent);
        }

        [Fact]
        public void OtherTablesUseTheFullBorderAndANegativeIndexSendsNothing()
        {
            scene.Table.Init(enTableType.T24);
            Assert.True(scene.Item24.gameObject.activeSelf);
            Assert.False(scene.Item36.gameObject.activeSelf);
            Assert.Equal(scene.BorderFull, scene.FrameV.GetComponent<Image>().sprite);
            scene.Table.StartBet();
            // A negative number index and a negative extern index both send nothing; the number
            // index is logged.
            scene.Item24.onNumberClickEvent(-1);
            scene.Item24.onExternClickEvent(-2);
            Assert.Empty(GameServer.Sent);
            Assert.Contains("bet index error : -1", Output.ToString());
        }

        [Fact]
        public void TheChipSpriteFollowsTheStakeBracketAndThePickedChip()
        {
            Sprite[] chips = scene.ChipSprites;
            // The error flag wins over any stake. In the cases below, mine at -1 gives the first
            // sprite, 5 the last, 40 with 30 from others the second, 100 the third, and 700 or
            // 5000 the fourth.
            Assert.Equal(scene.ErrorSprite, Pick(10, 10, true));
            Assert.Equal(chips[0], Pick(-1, -1));
            Assert.Equal(chips[0], Pick(-1, 30));
            Assert.Equal(chips[4], Pick(5, 0));
            Assert.Equal(chips[1], Pick(40, 30));
            Assert.Equal(chips[2], Pick(100, 0));
            Assert.Equal(chips[3], Pick(700, 0));
            Assert.Equal(chips[3], Pick(5000, 0));
            // For the same stake of 70, the picked chip changes the result: 500 gives the second
            // sprite, and 1000 or 20 give the last.
            scene.Root.CurOneChips = 500;
            Assert.Equal(chips[1], Pick(70, 0));
            scene.Root.CurOneChips = 1000;
            Assert.Equal(chips[4], Pick(70, 0));
            scene.Root.CurOneChips = 20;
            Assert.Equal(chips[4], Pick(70, 0));
            // Without CurAllBlind, even 700 falls back to the first sprite.
            scene.Root.CurAllBlind = null;
            Assert.Equal(chips[0], Pick(700, 0));
        }

        [Fact]
        public void ABetShowsTheSumWithThePickedSpriteAndBlinksBlue()
        {
            scene.Table.Init(enTableType.T36);
            Button spot = scene.Spot(scene.Item36, 3);
            Image chip = spot.transform.Find("chip").GetComponent<Image>();
            scene.Table.SetOneBet(3, -1, 30, 1000);
            Assert.Equal("30", spot.transform.Find("amount").GetComponent<Text>().text);
            Assert.Equal(scene.ChipSprites[0], chip.sprite);
            // The amount is the two stakes added, 600 plus 600 giving 1200, and the error flag
            // swaps in the error chip and the blue spot.
            scene.Table.SetOneBet(3, 600, 600, 1000, true);
            Assert.Equal("1200", spot.transform.Find("amount").GetComponent<Text>().text);
            Assert.Equal(scene.ErrorSprite, chip.sprite);
            Assert.Equal(scene.BlueSprite, spot.GetComponent<Image>().sprite);
            scene.Table.RemoveAllBlueImg();
            Assert.NotEqual(scene.BlueSprite, spot.GetComponent<Image>().sprite);
            scene.Table.SetValueHighLight(5);
            Assert.True(scene.HighLight.activeSelf);
            Assert.Equal(scene.Spot(scene.Item36, 5).transform, scene.HighLight.transform.parent);
            scene.Table.RemoveHighLight();
            scene.Table.ClearAllChips();
            Assert.False(scene.HighLight.activeSelf);
            Assert.False(chip.gameObject.activeSelf);
        }

        [Fact]
        public void TheTableTiltsBothLayersAndShowsTheFramesWhenTheTweenEnds()
        {
            scene.Table.Init(enTableType.T36);
            scene.Table.TableTo3D(true, true);
            // The frames stay hidden while the tilt runs and appear with the shadow only when it
            // ends, at which point the mask is hidden.
            EngineHost.Run(UIGame7Config.TweenTime / 2);
            Assert.False(scene.FrameH.activeSelf);
            EngineHost.Run(UIGame7Config.TweenTime / 2 + 0.05f);
            Assert.True(scene.FrameH.activeSelf && scene.FrameV.activeSelf && scene.Shadow.activeSelf);
            Assert.False(scene.Mask.activeSelf);
            Transform chipsH = scene.Item36.GetHorizontalRect();
            Assert.Equal((Vector3)UIGame7Config.Table3DPositionH, chipsH.localPosition);
            Assert.Equal((Vector3)UIGame7Config.Table3DRotationH, chipsH.localRotation.eulerAngles);
            Assert.Equal(UIGame7Config.Table3DScaleV, scene.TableImgV.localScale);
            // Chip images are turned back by the horizontal layer's tilt angle.
            Assert.Equal(-UIGame7Config.Table3DRotationH.x, scene.Spot(scene.Item36, 0).transform.Find("chip").localRotation.eulerAngles.x);
            // With false as the second argument, the table goes flat at once without the clock
            // being run.
            scene.Table.TableTo3D(false, false);
            Assert.Equal(Vector3.zero, chipsH.localPosition);
            Assert.Equal(Vector3.one, scene.TableImgH.localScale);
            Assert.False(scene.FrameH.activeSelf);
            Assert.True(scene.Mask.activeSelf);
        }
    }
}
