/*
 * Runs ClickToShowDialogue in a room, with the tip table set for every test. A press without the
 * required tool shows nothing, while a press with it uses the tool once and types the lines.
 * Clicks finish the typing and then advance, and the end opens one object, destroys another and
 * records both in PlayerPrefs. An automatic dialogue shows without a press, saves nothing when
 * notSave is left at its default, and does not run a second time.
 */
using System.Collections.Generic;
using GameFrame;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class DialogueTests : RoomTest
    {
        public DialogueTests()
        {
            // This is set in the constructor, which runs after EngineTest's constructor and its
            // NewStart clear tipsAll, so each test starts with this table.
            ReadXml.tipsAll = new Dictionary<string, string> { { "1Hi中国", "Good evening" }, { "1Bye中国", "Bye" }, { "1Cracker中国", "Cracker" } };
        }

        private static DialogueControl Shown()
        {
            // Returns the dialogue now on the total panel, or null when none is shown.
            return UI.totalPanel.GetComponentInChildren<DialogueControl>();
        }

        [Fact]
        public void APressWithTheToolTypesTheLinesClicksFinishAndAdvanceAndTheEndOpensAndDestroys()
        {
            GameObject door = Obj("Door", null, false), wall = Obj("Wall");
            ClickToShowDialogue man = Add<ClickToShowDialogue>("Man", null, d =>
            {
                d.dialogueIndexes.AddRange(new[] { "Hi", "Bye" });
                d.order.AddRange(new[] { 0, 1 });
                d.open = door;
                d.close = wall;
                d.notSave = false;
                d.usingNames.Add("Cracker");
            });
            ClickOnTools cracker = UIManager.InitTool("Cracker", 2).GetComponent<ClickOnTools>();
            // With no tool chosen, a press shows nothing.
            man.PressDown(Vector3.zero);
            Engine.Run(0.2f);
            Assert.Null(Shown());
            Engine.Click(cracker.gameObject);
            man.PressDown(Vector3.zero);
            // Choosing the cracker and then pressing uses it exactly once.
            Assert.Equal(1, cracker.useTimes);
            Engine.Run(1.6f);
            DialogueControl dialogue = Shown();
            string typed = dialogue.dialogueContent.text;
            // After 1.6 seconds the line is only partly typed: a non-empty prefix of "Good
            // evening", shorter than its 12 characters.
            Assert.True(typed.Length > 0 && typed.Length < 12 && "Good evening".StartsWith(typed), typed);
            Assert.True(dialogue.characters[0].position == dialogue.posA.position);
            // The first click completes the typing and the second moves on to the next line.
            Engine.Click(dialogue.gameObject);
            Assert.Equal("Good evening", dialogue.dialogueContent.text);
            Engine.Click(dialogue.gameObject);
            Engine.Run(1.2f);
            Assert.Equal("Bye", dialogue.dialogueContent.text);
            Assert.True(dialogue.characters[1].position == dialogue.posB.position);

            Engine.Click(dialogue.gameObject);
            Engine.Run(0.5f);
            // The last click ends the dialogue: the dialogue and the wall are destroyed, the door
            // is shown, and Game.isFree must be true.
            Assert.True(dialogue == null && wall == null && door.activeSelf && Game.isFree);
            // With notSave false, the opened door is recorded as 6 and the closed wall as -6.
            Assert.Equal(6, PlayerPrefs.GetInt("Door"));
            Assert.Equal(-6, PlayerPrefs.GetInt("Wall"));
            // Pressing again with the cracker chosen must not restart the dialogue or use the
            // tool, and the man's collider is off.
            UI.SetChooseTool(cracker.transform);
            man.PressDown(Vector3.zero);
            Engine.Run(0.2f);
            Assert.Null(Shown());
            Assert.False(man.GetComponent<Collider2D>().enabled);
            Assert.Equal(1, cracker.useTimes);
        }

        [Fact]
        public void AnAutomaticDialogueRunsOnceAndNotSaveKeepsNoState()
        {
            GameObject door = Obj("Door", null, false);
            Add<ClickToShowDialogue>("Ghost", null, d =>
            {
                d.autoStart = true;
                d.dialogueIndexes.Add("Bye");
                d.open = door;
            });
            // The automatic dialogue needs no press; within 2 seconds its one line is shown.
            Engine.Run(2f);
            Assert.Equal("Bye", Shown().dialogueContent.text);
            Engine.Click(Shown().gameObject);
            Engine.Run(0.5f);
            Assert.True(door.activeSelf);
            // The door's key stays 0, so this run saved nothing.
            Assert.Equal(0, PlayerPrefs.GetInt("Door"));
            // A second automatic dialogue with the same name, Ghost, does not show, and its
            // collider ends up off.
            ClickToShowDialogue again = Add<ClickToShowDialogue>("Ghost", null, d => d.autoStart = true);
            Engine.Run(1f);
            Assert.Null(Shown());
            Assert.False(again.GetComponent<Collider2D>().enabled);
        }
    }
}
