/*
 * Runs the hunter chase begun by ClickStartHuntting against HunterComming and checks its timing,
 * where hiding and dying lead, and where each way back goes, all read from the saved scene in
 * PlayerPrefs. Chase must be called first. It puts a Hunter with an Animator into every room the
 * chase can load and a Back button on GG. Flag and Back then look these up under Game.mainRoot.
 */
using GameFrame;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class HunterChaseTests : RoomTest
    {
        public HunterChaseTests()
        {
            // HunterComming's flags are static, so they outlive each test instance; every test
            // starts with both set to false.
            HunterComming.isUnder = false;
            HunterComming.ironDoor = false;
        }

        // The chase's rooms, each with the hunter's animator, GG with its way back; GameScene's chase.
        private static HunterComming Chase()
        {
            foreach (string path in new[] { "A2/GG", "A2/A2UnderGround1", "A2/HidingInDrawer", "A3/A3Down3" })
            {
                // Each room gets a Hunter child with SetAnimaPara and an Animator, and Flag reads
                // that Animator's bools.
                Add<SetAnimaPara>("Hunter", Room(path).transform).gameObject.AddComponent<Animator>();
            }
            // Back goes under the loaded A2/GG asset rather than under a room instance, so the GG
            // that the chase loads later already has it at GG/Back.
            Add<GGBackToWhere>("Back", Resources.Load<GameObject>("A2/GG").transform);
            return HunterComming.Instance;
        }

        private static bool Flag(string room, string name)
        {
            // If the room isn't loaded, Find returns null and this line throws instead of
            // returning false.
            return Game.mainRoot.Find(room + "/Hunter").GetComponent<Animator>().GetBool(name);
        }

        private static void Back()
        {
            Game.mainRoot.Find("GG/Back").GetComponent<GGBackToWhere>().PressUp(Vector3.zero);
            // One frame lets the press take effect before the caller checks it.
            Engine.Step();
        }

        [Fact]
        public void TheHunterClosesTheEyeAt8AndKillsAt12AndTheWayBackLeadsUp()
        {
            HunterComming hunter = Chase();
            Add<ClickStartHuntting>("Stairs").PressUp(Vector3.zero);
            // Traced from the click, the eye is still open at 7.9 s and closed by 8.1 s, and the
            // slider then reads the seconds run, between 8 and 8.2.
            Engine.Run(7.9f);
            Assert.True(hunter.eye.activeSelf);
            Engine.Run(0.2f);
            Assert.False(hunter.eye.activeSelf);
            Assert.InRange(hunter.hunttingSlider.value, 8f, 8.2f);
            // At 11.9 s GG is not loaded yet. By 12.2 s it is, with its hunter's See flag set, the
            // save on A2/GG and the slider hidden.
            Engine.Run(3.8f);
            Assert.Null(Game.mainRoot.Find("GG"));
            Engine.Run(0.3f);
            Assert.True(Flag("GG", "See"));
            Assert.Equal("A2/GG", PlayerPrefs.GetString("SaveScene"));
            Assert.False(hunter.hunttingSlider.gameObject.activeSelf);
            // A press right after the kill leaves GG loaded; the press one second later moves the
            // save up to A2UnderGround1.
            Back();
            Assert.NotNull(Game.mainRoot.Find("GG"));
            Engine.Run(1f);
            Back();
            Assert.Equal("A2/A2UnderGround1", PlayerPrefs.GetString("SaveScene"));
        }

        [Fact]
        public void HidingStopsTheChaseInTheDrawerAndTellsWhetherItWasTheIronDoor()
        {
            Chase();
            Add<ClickStartHuntting>("Stairs").PressUp(Vector3.zero);
            Engine.Run(5f);
            // Hiding comes at 5 s, before the 12 s kill. Ten more seconds still bring no GG, and
            // the drawer's hunter gets iron set and See not set.
            Add<A2UG2ClickToHideIn>("IronDoor", null, d => d.isIronDoor = true).PressUp(Vector3.zero);
            Engine.Run(10f);
            Assert.Null(Game.mainRoot.Find("GG"));
            Assert.True(Flag("HidingInDrawer", "iron"));
            Assert.False(Flag("HidingInDrawer", "See"));
        }

        [Fact]
        public void UnderTheFloorTheChaseStartsAt8ShowsItsObjectsAndLeadsBackDown()
        {
            HunterComming hunter = Chase();
            GameObject shadow = Obj("Shadow", null, false);
            Add<ClickStartHuntting>("Hatch", null, c =>
            {
                c.isUnder = true;
                c.shows.Add(shadow);
            }).PressUp(Vector3.zero);
            // Under the floor, the slider reads 8 on the click itself and the listed shows are
            // turned on. 5.2 s later, with the slider started at 8, Back leads down to A3/A3Down3.
            Assert.Equal(8f, hunter.hunttingSlider.value);
            Assert.True(shadow.activeSelf);
            Engine.Run(5.2f);
            Back();
            Assert.Equal("A3/A3Down3", PlayerPrefs.GetString("SaveScene"));
        }

        [Fact]
        public void DyingAndTheTrapLeadToTheirRooms()
        {
            foreach (string path in new[] { "A2/A2UnderGround1", "A2/A2UnderGround2", "A3/A3Down3" })
            {
                Room(path);
            }
            Add<YouDie>("Dead").PressUp(Vector3.zero);
            Assert.Equal("A2/A2UnderGround1", PlayerPrefs.GetString("SaveScene"));
            A2TFShowOrNot trap = Add<A2TFShowOrNot>("Trap");
            // Without the PutTrap1 step, CatchTF changes nothing: there is no CatchTF1 step and
            // A2TuFJiaZhu1 is still 0.
            trap.CatchTF();
            Assert.False(Steps.CheckStep("CatchTF1"));
            Assert.Equal(0, PlayerPrefs.GetInt("A2TuFJiaZhu1"));
            Steps.AddStep("PutTrap1");
            // With PutTrap1, the catch records CatchTF1, saves 6 and -6 and moves the save to
            // A2UnderGround2. BackToDown then saves 6 under A3DownWallFallDown and the scene
            // A3/A3Down3.
            trap.CatchTF();
            Assert.True(Steps.CheckStep("CatchTF1"));
            Assert.Equal(6, PlayerPrefs.GetInt("A2TuFJiaZhu1"));
            Assert.Equal(-6, PlayerPrefs.GetInt("A2UnderGroundTrap"));
            Assert.Equal("A2/A2UnderGround2", PlayerPrefs.GetString("SaveScene"));
            trap.BackToDown();
            Assert.Equal(6, PlayerPrefs.GetInt("A3DownWallFallDown"));
            Assert.Equal("A3/A3Down3", PlayerPrefs.GetString("SaveScene"));
        }
    }
}
