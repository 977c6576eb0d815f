// The scenes that the Unity editor would hold, in build order: 0 Town, 1 Quiz, 2 End. Each object
// gets the components and field values that the game's scripts read; art is named blank sprites.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Program.Start sets this before any Build. Town reads town entries 0 to 2, so town needs at
    /// least three; Quiz takes the whole quiz array.
    /// </summary>
    public static Rounds rounds;
    /// <summary>
    /// Keyed by GameObject name for the click command. It is refilled on each Build, so only the
    /// current scene's buttons can be clicked.
    /// </summary>
    internal static Dictionary<string, (GameObject target, Action onClick, Func<bool> shown)> buttons;
    /// <summary>
    /// Keyed by box name for the drag command; only Town fills it.
    /// </summary>
    internal static Dictionary<string, SwapImage> slots;
    /// <summary>
    /// Only Town sets this. It reads the same box-panel animator that the mailbox opens.
    /// </summary>
    internal static Func<bool> slotsShown;
    /// <summary>
    /// The drag command puts the pointer at this panel's position.
    /// </summary>
    internal static RectTransform playerBoxPanel;

    /// <summary>
    /// These arrays run in parallel: index i gives a box's name and colour, and Quiz tags box i
    /// "box" + i.
    /// </summary>
    static readonly string[] boxNames = { "Red Box", "Green Box", "Blue Box", "Yellow Box" };
    static readonly Color[] boxColors = { new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1), new Color(1, 1, 0, 1) };

    /// <summary>
    /// Host calls this with the scene's index each time a scene loads. Any index other than 0 or 1
    /// builds End.
    /// </summary>
    public static void Build(int scene)
    {
        // New dictionaries drop entries for objects that Host destroyed when the last scene
        // unloaded.
        buttons = new Dictionary<string, (GameObject, Action, Func<bool>)>();
        slots = new Dictionary<string, SwapImage>();
        if (scene == 0)
            Town();
        else if (scene == 1)
            Quiz();
        else
            End();
    }

    static void Town()
    {
        GameObject player = Player();
        Camera camera = MainCamera(player);

        // nextScene 1 is the Quiz scene's index.
        var tracker = Make("CompletionTracker").AddComponent<CompletionTracker>();
        tracker.nextScene = 1;
        // The completion message starts hidden.
        tracker.Completed = Label("Completed", "Completed! On to the quiz.").gameObject;
        tracker.Completed.SetActive(false);
        // The score label starts with empty text.
        Label("Points", "").gameObject.AddComponent<ScoreDisplayText>();

        // The player's box panel, where boxes from the mailbox are dropped.
        GameObject playerPanel = Panel("PlayerBoxPanel", 1760, 160);
        // The drag command reads this panel's position, which is (1760, 160) on the stub's 1920 by
        // 1080 screen.
        playerBoxPanel = (RectTransform)playerPanel.transform;
        playerBoxPanel.sizeDelta = new Vector2(200, 200);
        // A null sprite name leaves the player's box without a sprite at first.
        Image playerBox = Picture("PlayerBox", null, playerPanel);

        // The dialogue panel that all quest NPCs share.
        GameObject panel = Make("DialoguePanel");
        var talk = panel.AddComponent<TutorialNPCDialogue>();
        talk.animator = panel.AddComponent<Animator>();
        // The dialogue buttons can be clicked only while the panel's animator has IsOpen set.
        Func<bool> talking = () => talk.animator.GetBool("IsOpen");
        talk.track = tracker;
        talk.nameText = Label("DialogueName", "", panel);
        talk.dialogueText = Label("DialogueText", "", panel);
        talk.answerText1 = Label("AnswerA", "", panel);
        talk.answerText2 = Label("AnswerB", "", panel);
        talk.answerText3 = Label("AnswerC", "", panel);
        talk.answerText4 = Label("AnswerD", "", panel);
        // Wire returns the object it registers, so the button can be stored in the field as well.
        talk.nextButton = Wire(Make("Next", 0, 0, panel), talk.DisplayNextSentence, talking);
        talk.yesButton = Wire(Make("Yes", 0, 0, panel), talk.YesIAnswer, talking);
        talk.noButton = Wire(Make("No", 0, 0, panel), talk.NoINoAnswer, talking);
        // Yes and No start inactive, so click reports them not shown until something activates
        // them.
        talk.yesButton.SetActive(false);
        talk.noButton.SetActive(false);
        talk.npcName = Label("NPCName", "");
        talk.playerboxImg = playerBox;
        talk.waitingSprite = Art("Waiting");
        talk.doneSprite = Art("Done");

        // The clipboard: one page for each NPC's question, and a tab that turns to it.
        GameObject clipboard = Make("ClipboardPanel");
        var clipboardAnimator = clipboard.AddComponent<Animator>();
        var flip = clipboard.AddComponent<FlipPage>();
        var opener = Make("Clipboard").AddComponent<OpenCloseButtonScript>();
        opener.clipBoardTotal = clipboard;
        Wire(opener.gameObject, opener.Openboard);
        // The tabs can be clicked only while the clipboard animator has "isOpen2" set.
        Func<bool> clipboardOpen = () => clipboardAnimator.GetBool("isOpen2");
        var pages = new GameObject[3];
        // Entry i turns to page i and is wired to tab i below.
        Action[] openPage = { flip.Open1, flip.Open2, flip.Open3 };

        string[] people = { "Baker", "Farmer", "Teacher" };
        // The x positions of Baker (4), Farmer (12) and Teacher (-12), all at y 0.
        float[] placesX = { 4, 12, -12 };
        for (int i = 0; i < 3; i++)
        {
            string who = people[i];
            pages[i] = Make("Page" + (i + 1), 0, 0, clipboard);
            // Only the first page starts active.
            pages[i].SetActive(i == 0);
            Image tab = Picture("Tab" + (i + 1), "Tab", clipboard);
            Wire(tab.gameObject, openPage[i], clipboardOpen);

            GameObject npc = Make(who, placesX[i], 0);
            // With the player's default radius of 0.5, the trigger fires once the two centres are
            // closer than 2 units.
            npc.AddComponent<Collider2D>().radius = 1.5f;
            var data = npc.AddComponent<DataController>();
            // Each NPC gets a one-round array holding the town round with its own index.
            data.allRoundData = new[] { rounds.town[i] };
            var trigger = npc.AddComponent<DialogueTrig>();
            trigger.dialogueManager = talk;
            trigger.dataCont = data;
            trigger.dialogue = Say(who, "Hello, I am the " + who + "!");
            trigger.dialogue2 = Say(who, "Could you help me with a question?");
            trigger.dialogue3 = Say(who, "It is on your clipboard. Bring me the box of the right answer!");
            trigger.dialogue4 = Say(who, "Have you brought me the answer?");
            trigger.dialogue5 = Say(who, "Sorry, that is not right.");
            trigger.dialogue6 = Say(who, "That is right, thank you!");
            trigger.dialogue7 = Say(who, "You have helped me already.");
            trigger.dialogue8 = Say(who, "Come back when you have the answer.");
            trigger.clipName = Label(who + " Name", "", pages[i]);
            trigger.clipQues = Label(who + " Question", "", pages[i]);
            trigger.a = Label(who + " A", "", pages[i]);
            trigger.b = Label(who + " B", "", pages[i]);
            trigger.c = Label(who + " C", "", pages[i]);
            trigger.d = Label(who + " D", "", pages[i]);
            trigger.pageNum = tab;
            trigger.scoreadd = 1;
            trigger.interactText = Label(who + " Prompt", "Press E to talk").gameObject;
            trigger.interactText.SetActive(false);
            // The same image is handed to the indicator as statusImg.
            trigger.statusImage = Picture(who + " Arrow", "Arrow");
            var indicator = npc.AddComponent<OffScreenIndicator>();
            indicator.mainCamera = camera;
            indicator.player = player;
            indicator.statusImg = trigger.statusImage;
        }
        flip.page1 = pages[0];
        flip.page2 = pages[1];
        flip.page3 = pages[2];

        // The mailbox, its panel of boxes and the swap panel.
        GameObject boxPanel = Panel("BoxPanel", 960, 540);
        var boxPanelAnimator = boxPanel.AddComponent<Animator>();
        GameObject swapPanel = Panel("SwapPanel", 960, 300, null, "SwapPanel");
        var swapAnimator = swapPanel.AddComponent<Animator>();
        Func<bool> swapOpen = () => swapAnimator.GetBool("IsOpen");
        // The drag command refuses slots unless this bool is set.
        slotsShown = () => boxPanelAnimator.GetBool("IsOpen");
        var drag = swapPanel.AddComponent<DraggableImage>();
        drag.invPanel = boxPanel;
        drag.playerInvPanel = playerPanel;
        drag.playerboxImage = playerBox;
        drag.otherAnim = boxPanelAnimator;
        Label("AreYouSure", "", swapPanel, "AreYouSureText");
        Wire(Make("SwapYes", 0, 0, swapPanel, "SwapBoxText"), drag.YesIWantSwap, swapOpen);
        Wire(Make("SwapNo", 0, 0, swapPanel, "DoNotSwapBoxText"), drag.NoINoSwap, swapOpen);
        Wire(Make("Close", 0, 0, swapPanel, "CloseButton"), drag.Close, swapOpen);
        // Close2 shares drag.Close, but can be clicked only while the box panel is open rather
        // than the swap panel.
        Wire(Make("Close2", 0, 0, boxPanel, "CloseButton2"), drag.Close, slotsShown);
        for (int i = 0; i < 4; i++)
        {
            // The slot and its box share a position, x = 660 + 200i: 660, 860, 1060 and 1260, all
            // at y 540.
            GameObject place = Panel(boxNames[i] + " Slot", 660 + 200 * i, 540, boxPanel);
            GameObject box = Panel(boxNames[i], 660 + 200 * i, 540, boxPanel);
            box.AddComponent<Image>().sprite = Art(boxNames[i]);
            box.GetComponent<Image>().color = boxColors[i];
            // The box is registered under its name, the key the drag command uses.
            var slot = slots[boxNames[i]] = box.AddComponent<SwapImage>();
            slot.origTransform = place;
            slot.invPanel = boxPanel;
            slot.playerInvPanel = playerPanel;
            slot.dragImage = drag;
            slot.mystring = boxNames[i];
            // This holds the sprite that Art gave the box just above.
            slot.Imagei = box.GetComponent<Image>().sprite;
        }

        GameObject mailbox = Make("Mailbox", 0, -3);
        // The mailbox sits at (0, -3); with the player's radius of 0.5, the trigger fires within
        // 1.5 units.
        mailbox.AddComponent<Collider2D>().radius = 1;
        var dispensary = mailbox.AddComponent<Dispensary>();
        // This is the animator that slotsShown reads.
        dispensary.anim = boxPanelAnimator;
        dispensary.interactPrompt = Label("MailboxPrompt", "Press E to open the mailbox").gameObject;
        dispensary.interactPrompt.SetActive(false);
        var mailIndicator = mailbox.AddComponent<OffScreenIndicator2>();
        mailIndicator.mainCamera = camera;
        mailIndicator.player = player;
        mailIndicator.statusImg = Picture("MailboxArrow", "Arrow");

        GameObject dog = Make("Dog", -6, 2);
        dog.AddComponent<Collider2D>().radius = 0.3f;
        var follow = dog.AddComponent<NPCFollow>();
        follow.moveSpeed = 2;
        follow.minDistance = 3;

        // The signpost and its own dialogue panel.
        var signPanel = Make("SignPanel").AddComponent<DialogueManager>();
        signPanel.animator = signPanel.gameObject.AddComponent<Animator>();
        signPanel.nameText = Label("SignName", "", signPanel.gameObject);
        signPanel.dialogueText = Label("SignText", "", signPanel.gameObject);
        // DialogueManager shows the first sentence on StartDialogue. With the three sentences
        // below, two clicks show the rest and a third empties the queue and clears IsOpen.
        Wire(Make("SignNext", 0, 0, signPanel.gameObject), signPanel.DisplayNextSentence, () => signPanel.animator.GetBool("IsOpen"));
        var sign = Make("Signpost", -3, 3).AddComponent<DialogueTrigger>();
        sign.dialogue = Say("Signpost", "Welcome to town!", "Three people need your help.", "Answer boxes are in the mailbox.");
        // The signpost is clickable whenever it is active.
        Wire(sign.gameObject, sign.TriggerDialogue);

        var help = Label("HelpPanel", "Walk with the arrow keys and press E near someone to talk.").gameObject;
        var prompt = help.AddComponent<InteractPromptManager>();
        // The help panel starts hidden.
        help.SetActive(false);
        // CloseHelp is a child of the help panel, so it is clickable only while that panel is
        // active.
        Wire(Make("CloseHelp", 0, 0, help), () => help.SetActive(false));
        Wire(Make("Help"), prompt.PromptToInteract);

        Make("Music").AddComponent<DontDestroy>();
    }

    static void Quiz()
    {
        // The player is made first because the camera script follows its transform.
        MainCamera(Player());
        // The quiz's DataController gets every quiz round, not one per NPC.
        Make("QuizData").AddComponent<DataController>().allRoundData = rounds.quiz;

        GameObject area = Make("DropArea", 0, 3);
        // This is a 3D Collider of radius 1 at (0, 3). The boxes keep the default 0.5, so a box
        // that drop places at the centre overlaps it.
        area.AddComponent<Collider>().radius = 1;
        var game = area.AddComponent<GameController>();
        game.questionDisplayText = Label("Question", "");
        game.questionDisplay = game.questionDisplayText.gameObject;
        game.answerText1 = Label("AnswerA", "");
        game.answerText2 = Label("AnswerB", "");
        game.answerText3 = Label("AnswerC", "");
        game.answerText4 = Label("AnswerD", "");
        game.DropZone = Picture("DropZone", "DropZone").gameObject;
        game.DropZoneSpawn = Make("DropZoneSpawn", 0, 3).transform;
        game.nextLevelPanel = Label("NextLevel", "Well done! That was the last question.").gameObject;
        game.nextLevelPanel.SetActive(false);
        // Scene 2 is End.
        game.nextLevelNumber = 2;

        for (int i = 0; i < 4; i++)
        {
            // The boxes sit at x = 2i - 3, that is -3, -1, 1 and 3, at y -2. The drop command
            // finds them by their tags box0 to box3.
            GameObject box = Make(boxNames[i], 2 * i - 3, -2);
            box.tag = "box" + i;
            box.AddComponent<Collider>();
            box.AddComponent<Image>().sprite = Art(boxNames[i]);
            box.GetComponent<Image>().color = boxColors[i];
            // The dispensers sit at x = 3i - 4.5, that is -4.5, -1.5, 1.5 and 4.5, at y -4.
            GameObject dispenser = Make("Dispenser " + (i + 1), 3 * i - 4.5f, -4);
            dispenser.AddComponent<Collider2D>().radius = 1;
            dispenser.AddComponent<BoxDispenser>().boxNumber = i;
        }

        GameObject board = Make("ScoreBoard");
        board.AddComponent<ScoreController>();
        board.AddComponent<Text>();
        board.AddComponent<ScoreText>();
    }

    static void End()
    {
        // A single theme object is shared by every Flexible component in this scene.
        var theme = ScriptableObject.CreateInstance<FlexibleUIData>();
        theme.buttonColorBlock = new ColorBlock { normalColor = new Color(0.2f, 0.4f, 0.8f, 1), highlightedColor = new Color(0.3f, 0.5f, 0.9f, 1) };
        theme.sliderColorBlock = new ColorBlock { normalColor = new Color(0.9f, 0.6f, 0.1f, 1), highlightedColor = new Color(1, 0.7f, 0.2f, 1) };
        theme.imageColor = new Color(0.1f, 0.1f, 0.2f, 1);
        theme.textColor = new Color(1, 0.9f, 0.6f, 1);
        // Show prints this font name for each Text that has a font.
        theme.font = new Font { name = "Rounded" };

        Picture("Background", "Panel").gameObject.AddComponent<FlexibleUIImage>().flexibleUIData = theme;
        Label("Title", "Thanks for playing!").gameObject.AddComponent<FlexibleUIText>().flexibleUIData = theme;
        GameObject playAgain = Make("PlayAgain");
        Wire(playAgain, playAgain.AddComponent<WipeScoreAndReturn>().WipeScoreAndReturnButton);
        GameObject quit = Make("Quit");
        Wire(quit, quit.AddComponent<QuitApplication>().Quit);

        GameObject options = Make("OptionsPanel");
        options.SetActive(false);
        // The options panel starts inactive, so its children cannot be clicked.
        options.AddComponent<MenuObject>().firstSelectedObject = playAgain;
        GameObject volume = Make("Volume", 0, 0, options);
        volume.AddComponent<Slider>();
        volume.AddComponent<FlexibleUISlider>().flexibleUIData = theme;
        // Back is a child of the options panel, so it can be clicked only while Options has
        // activated that panel.
        Wire(Make("Back", 0, 0, options), () => options.SetActive(false));
        Wire(Make("Options"), () => options.SetActive(true));

        // Back and Options are read back from the wiring table, which works only because Wire ran
        // for them above.
        foreach (GameObject button in new[] { playAgain, quit, buttons["Back"].target, buttons["Options"].target })
        {
            button.AddComponent<Button>();
            button.AddComponent<FlexibleUIButton>().flexibleUIData = theme;
            button.AddComponent<Text>().text = button.name;
            button.AddComponent<FlexibleUIText>().flexibleUIData = theme;
        }
    }

    static GameObject Player()
    {
        GameObject player = Make("Player");
        player.tag = "Player";
        var controller = player.AddComponent<PlayerController>();
        controller.player = player.transform;
        controller.speed = 2;
        controller.moveSpeed = 4;
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        return player;
    }

    static Camera MainCamera(GameObject player)
    {
        GameObject holder = Make("Camera");
        // Make places every object at z 0; the camera sits 10 units back.
        holder.transform.position = new Vector3(0, 0, -10);
        holder.AddComponent<CameraScript>().player = player.transform;
        return holder.AddComponent<Camera>();
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
    {
        // The default tag is "Untagged".
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        // A null parent leaves the object at the root, where Show lists it without indent.
        made.transform.parent = parent?.transform;
        return made;
    }

    // A UI rectangle, placed in screen pixels.
    static GameObject Panel(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
    {
        GameObject made = Make(name, 0, 0, parent, tag);
        // Make puts the object at (0, 0); the RectTransform then gets pixel coordinates, so (960,
        // 540) is the centre of the stub's 1920 by 1080 screen.
        made.AddComponent<RectTransform>().position = new Vector3(x, y, 0);
        return made;
    }

    static Text Label(string name, string text, GameObject parent = null, string tag = "Untagged")
    {
        var label = Make(name, 0, 0, parent, tag).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, string sprite, GameObject parent = null)
    {
        var image = Make(name, 0, 0, parent).AddComponent<Image>();
        // A null name means no sprite; any other name gets a blank sprite of that name.
        image.sprite = sprite == null ? null : Art(sprite);
        return image;
    }

    /// <summary>
    /// Each call makes a new Sprite. Only its name carries meaning, and Show prints it.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    static Dialogue Say(string name, params string[] sentences) => new Dialogue { name = name, sentences = sentences };

    // The host's wiring of a button: what a click on it calls, and while it can be seen, besides
    // being active, such as while its panel is open.
    static GameObject Wire(GameObject target, Action onClick, Func<bool> shown = null)
    {
        // A later Wire with the same name replaces the earlier entry. A null condition means the
        // button counts as shown whenever it is active.
        buttons[target.name] = (target, onClick, shown ?? (() => true));
        return target;
    }
}
