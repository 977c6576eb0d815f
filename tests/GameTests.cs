/*
 * Drives the game through two entry points, Program.Start for a scene and Program.Run for one
 * typed command. It checks the text that the show command returns, along with statics such as
 * Inventory.boxes, ScoreController.coins and Host.quit. Start clears those statics first, while
 * Run carries on from whatever the last call left, so each test is one sequence whose steps depend
 * on earlier ones. The constants are reused command sequences, and Line and RightBox read the
 * screen back.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The game keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes with the commands a player types, and reads the screen.
public class GameTests
{
    const string ToBaker = "move 1 0 30";
    /// <summary>
    /// MailboxToBaker negates every step of BakerToMailbox, so the two make a round trip via the
    /// mailbox.
    /// </summary>
    const string BakerToMailbox = "move -1 -1 20; move -1 0 10";
    const string MailboxToBaker = "move 1 1 20; move 1 0 10";
    /// <summary>
    /// Talk presses e beside an NPC and clicks through its dialogue, after which the panel is
    /// closed.
    /// </summary>
    const string Talk = "key e; click Next; click Next; click Next; click Next; click Next";
    /// <summary>
    /// Answer talks again and clicks Yes to hand over the held box; clicking No instead keeps the
    /// box.
    /// </summary>
    const string Answer = "key e; click Next; click Yes; wait 1";
    const string Finish = "click Next; click Next";

    /// <summary>
    /// Opens the mailbox, drags the named box, confirms with SwapYes and closes, leaving that box
    /// held.
    /// </summary>
    static string Fetch(string box) => "key e; drag " + box + "; click SwapYes; click Close";

    // A fresh engine start on a scene, with the game's static state cleared.
    static string Start(int scene, params string[] commands)
    {
        // Clears the statics that tests read or set, so each test starts from no boxes, score or
        // coins.
        Inventory.boxes.Clear();
        CompletionTracker.CompletionScore = 0;
        ScoreController.coins = 0;
        Dispensary.inPick = false;
        Program.Start(scene);
        return Run(commands);
    }

    // Plays the commands, then shows the screen.
    static string Run(params string[] commands)
    {
        // An argument may join several commands with semicolons, so Run(ToBaker, Talk) runs move 1
        // 0 30, key e, click Next and so on in order.
        foreach (string command in commands.SelectMany(c => c.Split(';')))
            Program.Run(command.Trim());
        // Only the screen after the last command comes back, so tests call Run again when they
        // need one mid-way.
        return Program.Run("show");
    }

    /// <summary>
    /// Takes a trimmed line equal to the name or starting with the name plus a colon, so Baker does
    /// not match a Baker Question line. It gives null when absent, which tests use to check that
    /// something is hidden.
    /// </summary>
    static string Line(string screen, string name) =>
        screen.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l == name || l.StartsWith(name + ":"));

    static string RightBox(string screen)
    {
        // Takes the text inside the first pair of quotes. The first question with that text in any
        // round decides, and the index of its first correct answer names the box, so a correct
        // third answer gives box2 and none gives box-1.
        string question = Line(screen, "Question").Split('"')[1];
        var answers = Scenes.rounds.quiz.SelectMany(r => r.questions).First(q => q.questionText == question).answers;
        return "box" + Array.FindIndex(answers, a => a.isCorrect);
    }

    [Fact]
    public void AxesWalkThePlayerAndSetItsAnimatorUnlessItIsFrozen()
    {
        Start(0);
        Program.Run(ToBaker);
        Assert.True(GameObject.FindWithTag("Player").GetComponent<Animator>().GetBool("PlayerMoving"));
        // Pressing e opens the Baker's dialogue, which must hold the player at x 3.00, where
        // ToBaker left it, with its animator idle.
        string screen = Run("key e; move 1 0 30");
        Assert.StartsWith("Player: PlayerMoving=False; at (3.00,", Line(screen, "Player"));
    }

    [Fact]
    public void CameraFollowsThePlayerAlongXOnly()
    {
        string screen = Start(0, "move 1 0 60; move 0 1 20; wait 2");
        // The moves end at (6, 2, 0); the camera takes only x, keeping y 0 and z -10.
        Assert.EndsWith("at (6.00, 2.00, 0.00)", Line(screen, "Player"));
        Assert.Equal("Camera: at (6.00, 0.00, -10.00)", Line(screen, "Camera"));
    }

    [Fact]
    public void DogFollowsThePlayerOnceNear()
    {
        // After one second the dog is still at its start; once the player walks to x -4, the dog
        // comes to the player's spot.
        Assert.Equal("Dog: at (-6.00, 2.00, 0.00)", Line(Start(0, "wait 1"), "Dog"));
        Assert.Equal("Dog: at (-4.00, 0.00, 0.00)", Line(Run("move -1 0 40; wait 3"), "Dog"));
    }

    [Fact]
    public void NpcPutsItsQuestionOnTheClipboardAndTakesTheRightBox()
    {
        string screen = Start(0, ToBaker, Talk);
        Assert.Equal("Baker Question: \"How many eggs are in a dozen?\"", Line(screen, "Baker Question"));
        Assert.Equal("DialoguePanel: IsOpen=False", Line(screen, "DialoguePanel"));
        // The Green Box is the right answer: points reach 1 of 3, the Baker shows Done! and the
        // box is used up.
        screen = Run(BakerToMailbox, Fetch("Green Box"), MailboxToBaker, Answer);
        Assert.Equal("DialogueText: \"That is right, thank you!\"", Line(screen, "DialogueText"));
        Assert.Equal("Points: \"Points 1/3\"", Line(screen, "Points"));
        Assert.Equal("Baker Question: \"Done!\"", Line(screen, "Baker Question"));
        Assert.Empty(Inventory.boxes);
    }

    [Fact]
    public void NpcStagesKeepTheirPlaceThroughWrongAnswersNoAndOtherNpcs()
    {
        // The Baker and then the Farmer hand out their questions; the Baker is answered afterwards.
        string screen = Start(0, ToBaker, Talk, "move 1 0 80", Talk, "move -1 0 80", Answer);
        Assert.Equal("DialogueText: \"Come back when you have the answer.\"", Line(screen, "DialogueText"));
        screen = Run("click Next; move -1 -1 20; move -1 0 10", Fetch("Red Box"), MailboxToBaker, Answer);
        Assert.Equal("DialogueText: \"Sorry, that is not right.\"", Line(screen, "DialogueText"));
        Assert.Equal("DialoguePanel: IsOpen=False", Line(Run("click Next"), "DialoguePanel"));
        // Talking again repeats the question rather than the whole dialogue, so the Baker's stage
        // held.
        screen = Run("key e; wait 1");
        Assert.Equal("DialogueText: \"How many eggs are in a dozen?\"", Line(screen, "DialogueText"));
        screen = Run("click Next; click No; wait 1");
        Assert.Equal("DialogueText: \"Come back when you have the answer.\"", Line(screen, "DialogueText"));
        Assert.Equal("Red Box", Inventory.boxes.Single().boxType);
        // Once answered, the Baker gives a fixed line and points stay at 1 of 3, since the Farmer
        // was asked but not answered.
        screen = Run("click Next", BakerToMailbox, Fetch("Green Box"), MailboxToBaker, Answer, Finish, "key e; wait 1");
        Assert.Equal("DialogueText: \"You have helped me already.\"", Line(screen, "DialogueText"));
        Assert.Equal("Points: \"Points 1/3\"", Line(screen, "Points"));
    }

    [Fact]
    public void ThirdSolvedNpcShowsCompletedThenLoadsTheQuiz()
    {
        // Each line solves one NPC, with the Green, Blue and then Red Box fetched from the
        // mailbox.
        string screen = Start(0, ToBaker, Talk, BakerToMailbox, Fetch("Green Box"), MailboxToBaker, Answer, Finish,
            "move 1 0 80", Talk, "move -1 0 110; move 0 -1 20", Fetch("Blue Box"), "move 0 1 20; move 1 0 110", Answer, Finish,
            "move -1 0 230", Talk, "move 1 -1 20; move 1 0 100", Fetch("Red Box"), "move -1 1 20; move -1 0 100", Answer, Finish);
        Assert.Equal("Points: \"Points 3/3\"", Line(screen, "Points"));
        // Completed shows only after a further three seconds, and three more load scene 1.
        Assert.Null(Line(screen, "Completed"));
        Assert.NotNull(Line(Run("wait 3"), "Completed"));
        screen = Run("wait 3");
        Assert.StartsWith("scene 1", screen);
        Assert.NotNull(Line(screen, "Music"));
        Assert.NotNull(Line(screen, "EventSystem"));
    }

    [Fact]
    public void MailboxSwapGivesTheDraggedBox()
    {
        // Dragging only asks to confirm, with the box panel open; SwapYes then takes the box.
        string screen = Start(0, "move 0 -1 20; key e; drag Red Box");
        Assert.Equal("AreYouSure: \"Are you sure you want to pick up a Red Box?\"", Line(screen, "AreYouSure"));
        Assert.Equal("BoxPanel: IsOpen=True", Line(screen, "BoxPanel"));
        screen = Run("click SwapYes");
        Assert.Equal("AreYouSure: \"You now are in possession of a Red Box.\"", Line(screen, "AreYouSure"));
        Assert.StartsWith("PlayerBox: image Red Box", Line(screen, "PlayerBox"));
        screen = Run("click Close; move 1 0 10");
        Assert.Equal("SwapPanel: IsOpen=False", Line(screen, "SwapPanel"));
        Assert.Equal("BoxPanel: IsOpen=False", Line(screen, "BoxPanel"));
        Assert.StartsWith("Player: PlayerMoving=False; at (1.00,", Line(screen, "Player"));
        Assert.Equal("Red Box", Inventory.boxes.Single().boxType);
    }

    [Fact]
    public void SwapPanelTextsFollowTheBoxHeld()
    {
        string screen = Start(0, "move 0 -1 20; key e; drag Blue Box; click SwapNo");
        Assert.Equal("AreYouSure: \"As of right now, you currently have no box. Press EXIT to exit.\"", Line(screen, "AreYouSure"));
        Assert.Null(Line(screen, "SwapNo"));
        // With the Red Box held, dragging the Green Box asks to swap; SwapNo keeps the Red Box.
        screen = Run("click Close", Fetch("Red Box"), "key e; drag Green Box");
        Assert.Equal("AreYouSure: \"Are you sure you want to swap your your current Red Box for a Green Box? You will lose your current item.\"", Line(screen, "AreYouSure"));
        screen = Run("click SwapNo");
        Assert.Equal("AreYouSure: \"You currently are still in possesion of a Red Box\"", Line(screen, "AreYouSure"));
        screen = Run("click Close; key e; drag Green Box; click SwapYes");
        Assert.Equal("AreYouSure: \"You have swapped your Red Box for a Green Box.\"", Line(screen, "AreYouSure"));
        Assert.Equal("Green Box", Inventory.boxes.Single().boxType);
    }

    [Fact]
    public void DispenserGivesItsBoxOnE()
    {
        Start(1, "move 0 -1 30; move 1 0 15; key e");
        Assert.Equal("box3", Inventory.boxes.Single().boxType);
    }

    [Fact]
    public void DispenserOutsideZeroToThreeGivesNothing()
    {
        Start(1);
        // The first BoxDispenser found is set to number 4 before the player walks over and presses
        // e; no box must come out.
        Object.FindObjectOfType<BoxDispenser>().boxNumber = 4;
        Run("move 0 -1 30; move -1 0 45; key e");
        Assert.Empty(Inventory.boxes);
    }

    [Fact]
    public void QuizBoxesAnswerAndCountTheRightOnes()
    {
        string screen = Start(1);
        string right = RightBox(screen);
        screen = Run("drop " + right);
        Assert.Equal("Question: \"Correct!\"", Line(screen, "Question"));
        Assert.Equal("ScoreBoard: \"Correct: 1\"", Line(screen, "ScoreBoard"));
        // Dropping the right box again a second later must not count twice.
        Assert.Equal("ScoreBoard: \"Correct: 1\"", Line(Run("wait 1; drop " + right), "ScoreBoard"));
        right = RightBox(Run("wait 6"));
        // right[3] is the digit of boxN, so this drops the next box modulo 4: box2 gives box3 and
        // box3 gives box0.
        screen = Run("drop box" + (right[3] - '0' + 1) % 4);
        Assert.Equal("Question: \"Incorrect!\"", Line(screen, "Question"));
        Assert.Equal("ScoreBoard: \"Correct: 1\"", Line(screen, "ScoreBoard"));
    }

    [Fact]
    public void QuizRoundEndsAfterAsManyQuestionsAsARoundHoldsThenLoadsTheEnd()
    {
        Start(1);
        // Runs once per question in round 0, dropping box0 and waiting six seconds; each new
        // question must be a quiz question.
        foreach (var question in Scenes.rounds.quiz[0].questions)
            Assert.Contains(Line(Run("drop box0; wait 6"), "Question").Split('"')[1], Scenes.rounds.quiz.SelectMany(r => r.questions).Select(q => q.questionText));
        Assert.Equal("Question: \"This round is over.\"", Line(Run("drop box0; wait 3"), "Question"));
        Assert.NotNull(Line(Run("wait 3"), "NextLevel"));
        Assert.StartsWith("scene 2", Run("wait 3"));
    }

    [Fact]
    public void SignpostShowsEachSentenceThenCloses()
    {
        string screen = Start(0, "click Signpost; wait 1");
        Assert.Equal("SignPanel: IsOpen=True", Line(screen, "SignPanel"));
        Assert.Equal("SignName: \"Signpost\"", Line(screen, "SignName"));
        Assert.Equal("SignText: \"Welcome to town!\"", Line(screen, "SignText"));
        Assert.Equal("SignText: \"Three people need your help.\"", Line(Run("click SignNext; wait 1"), "SignText"));
        Assert.Equal("SignPanel: IsOpen=False", Line(Run("click SignNext; click SignNext"), "SignPanel"));
    }

    [Fact]
    public void EdgeArrowsPointAtWhatIsOffScreen()
    {
        string screen = Start(0);
        Assert.EndsWith("shown", Line(screen, "Farmer Arrow"));
        Assert.EndsWith("hidden", Line(screen, "Baker Arrow"));
        Assert.EndsWith("hidden", Line(screen, "MailboxArrow"));
        screen = Run("move 1 0 110");
        Assert.EndsWith("hidden", Line(screen, "Farmer Arrow"));
        Assert.EndsWith("shown", Line(screen, "MailboxArrow"));
    }

    [Fact]
    public void ClipboardOpensClosesAndFlipsPages()
    {
        string screen = Start(0, "click Clipboard; click Tab2");
        Assert.Equal("ClipboardPanel: isOpen2=True", Line(screen, "ClipboardPanel"));
        Assert.NotNull(Line(screen, "Page2"));
        Assert.Null(Line(screen, "Page1"));
        Assert.Equal("ClipboardPanel: isOpen2=False", Line(Run("click Clipboard"), "ClipboardPanel"));
        // Once the clipboard is closed, Tab3 cannot be clicked, and Program.Run returns a message
        // instead of a screen.
        Assert.Equal("Tab3 is not shown", Program.Run("click Tab3"));
    }

    [Fact]
    public void MenusSelectPlayAgainReturnQuitAndPromptForHelp()
    {
        Assert.Null(Line(Start(0), "HelpPanel"));
        Assert.NotNull(Line(Run("click Help"), "HelpPanel"));
        Assert.Null(Line(Run("click CloseHelp"), "HelpPanel"));
        string screen = Start(2, "click Options");
        Assert.Equal("EventSystem: selected PlayAgain", Line(screen, "EventSystem"));
        // Coins set by hand must be zeroed by PlayAgain as it loads scene 0.
        ScoreController.coins = 3;
        Assert.StartsWith("scene 0", Run("click PlayAgain"));
        Assert.Equal(0, ScoreController.coins);
        Start(2, "click Quit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void ThemeColoursButtonsImagesSlidersAndTexts()
    {
        string screen = Start(2, "click Options");
        Assert.Equal("Title: \"Thanks for playing!\" font Rounded RGBA(1.000, 0.900, 0.600, 1.000)", Line(screen, "Title"));
        Assert.StartsWith("PlayAgain: colors RGBA(0.200, 0.400, 0.800, 1.000)", Line(screen, "PlayAgain"));
        Assert.Equal("Background: image Panel RGBA(0.100, 0.100, 0.200, 1.000) shown", Line(screen, "Background"));
        Assert.Equal("Volume: colors RGBA(0.900, 0.600, 0.100, 1.000)", Line(screen, "Volume"));
    }
}
