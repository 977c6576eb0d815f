using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives one NPC through a staged conversation keyed on scriptThatCalled.npcStage: 0 greeting, 1
/// before-question, 2 question shown, 3 after-question, 4 waiting for an answer, 5 correct, 6 done.
/// </summary>
public class TutorialNPCDialogue : MonoBehaviour
{
    // Public variables
    public CompletionTracker track;
    public DialogueTrig scriptThatCalled;
    public Dialogue greeting;
    public Dialogue beforequestionDialogue;
    public Dialogue afterquestionDialogue;
    public Dialogue canyouAnswerDialogue;
    public Dialogue youAreWrong;
    public Dialogue youAreRight;
    public Dialogue NoAnswer;
    public Dialogue IamDone;

    public bool inChat;
    private bool answeredIncorrectly;

    // UI buttons for "Yes" and "No"
    public GameObject yesButton;
    public GameObject noButton;
    public GameObject nextButton;

    // UI text elements
    public Text nameText;
    public Text dialogueText;

    private Queue<string> sentences;

    public Animator animator;

    public Image playerboxImg;

    public Text clipboardName;
    public Text clipboardText;
    public Text clipa;
    public Text clipb;
    public Text clipc;
    public Text clipd;
    public Image pagenumimg;
    public Sprite waitingSprite;
    public Sprite doneSprite;
    public Image statImage;


    //npc/player interaction
    PlayerController playerController;
    public Text npcName;

    public Text answerText1;
    public Text answerText2;
    public Text answerText3;
    public Text answerText4;
    public int addscore;

    public DataController dataController;
    private RoundData currentRoundData;
    private QuestionData[] questionPool;
    private AnswerData[] answerPool;

    /// <summary>
    /// Index into the round's question array; it must be valid for questionPool, and that question
    /// needs at least four answers because indices 0 to 3 are read directly.
    /// </summary>
    public int questionIndex;
    private string questionTextToType;

    // Initialize variables and objects
    void Start()
    {
        inChat = false;
        // Initialize the queue for dialogue sentences
        sentences = new Queue<string>();
        playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();

    }


    // Method to begin the dialogue with the NPC
    public void BeginDialogue()
    {
        inChat = true;
        playerController.enabled = false;
        // The question pool is loaded from the calling NPC's data on every opening, since this
        // manager is shared by all NPCs.
        currentRoundData = dataController.GetCurrentRoundData();
        questionPool = currentRoundData.questions;
        // Stages 1 to 3 and 5 are reached only through DisplayNextSentence, so opening the
        // dialogue at those stages only sets inChat and disables movement.
        if (scriptThatCalled.npcStage == 0)
        {
            StartGreeting(greeting);
        }
        else if (scriptThatCalled.npcStage == 4)
        {
            ShowQuestion();
        }
        else if (scriptThatCalled.npcStage == 6)
        {
            ContinueTalking(IamDone);
        }
        Debug.Log("A");
    }
    // Method to determine if the player can answer a question
    private void CanPlayerAnswer(Dialogue canyouanswerDialogue)
    {
        // Enable and disable UI buttons for "Yes" and "No"
        yesButton.SetActive(true);
        noButton.SetActive(true);

        animator.SetBool("IsOpen", true);
        

        nameText.text = greeting.name;

        answerText1.text = string.Empty;
        answerText2.text = string.Empty;
        answerText3.text = string.Empty;
        answerText4.text = string.Empty;

        sentences.Clear();

        foreach (string sentence in canyouanswerDialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        DisplayNextSentence();
    }

    // Method for when the player answers "Yes"
    public void YesIAnswer()
    {
        // Disable "Yes" and "No" buttons after a choice is made
        yesButton.SetActive(false);
        noButton.SetActive(false);

        // Retrieve the current question data
        var currentQuestion = questionPool[questionIndex];
        var answer1 = currentQuestion.answers[0];
        // Check player's inventory for boxes
        if (Inventory.boxes.Any(box => box.boxType == "Red Box"))
        {
            gavebox(answer1.isCorrect, 0);

        }
        else if (Inventory.boxes.Any(box => box.boxType == "Green Box"))
        {
            gavebox(answer1.isCorrect, 1);
        }
        else if (Inventory.boxes.Any(box => box.boxType == "Blue Box"))
        {
            gavebox(answer1.isCorrect, 2);
        }
        else if (Inventory.boxes.Any(box => box.boxType == "Yellow Box"))
        {
            gavebox(answer1.isCorrect, 3);
        }
        else if (Inventory.boxes.Count == 0)
        {
            ContinueTalking(NoAnswer);
            answeredIncorrectly = true;
        }
    }
    // Method for when the player gives the answer boxes to the npc
    public void gavebox(bool isCorrect, int answernumber)
    {
        var currentQuestion = questionPool[questionIndex];
        // Correctness is read from the chosen answer index; the isCorrect parameter is not used.
        if (currentQuestion.answers[answernumber].isCorrect)
        {
            // Clearing every box also discards any other colours the player was carrying.
            Inventory.boxes.Clear();

            playerboxImg.color = new Color(0f, 0f, 0f, 0f);
            pagenumimg.color = new Color(0f, 1f, 0f, 1f);

            track.AddScore(addscore);

            // Increment before ContinueTalking so that when the "right" lines run out,
            // DisplayNextSentence sees stage 5 and moves on to IamDone.
            scriptThatCalled.npcStage = scriptThatCalled.npcStage + 1;
            ContinueTalking(youAreRight);

            clipboardName.text = "Done!";
            clipboardText.text = "Done!";

            clipa.text = string.Empty;
            clipb.text = string.Empty;
            clipc.text = string.Empty;
            clipd.text = string.Empty;

            statImage.sprite = doneSprite;
        }
        else
        {
            ContinueTalking(youAreWrong);
            // Makes stage 4 close the dialogue after the reply instead of asking again at once.
            answeredIncorrectly = true;
        }
    }
    // Method for when the player answers "No" or cannot or is unwilling to answer
    public void NoINoAnswer()
    {
        // Disable "Yes" and "No" buttons after a choice is made
        yesButton.SetActive(false);
        noButton.SetActive(false);

        ContinueTalking(NoAnswer);
        answeredIncorrectly = true;
    }

    // Method to start the initial dialogue
    public void StartGreeting(Dialogue greeting)
    {
        // Trigger animation or effect to signify starting dialogue
        animator.SetBool("IsOpen", true);

        nameText.text = greeting.name;
        clipboardName.text = greeting.name;
        npcName.text = greeting.name;

        sentences.Clear();

        // Clear previous sentences and add new ones
        foreach (string sentence in greeting.sentences)
        {
            sentences.Enqueue(sentence);
        }

        // Display the first sentence of the dialogue
        DisplayNextSentence();
    }

    // Method to continue the dialogue with the NPC
    public void ContinueTalking(Dialogue questionDialogue)
    {
        // Only the stage-6 entry reopens the panel; in the other calls the panel is already open.
        if (scriptThatCalled.npcStage == 6)
        {
            animator.SetBool("IsOpen", true);
        }
        nameText.text = greeting.name;
        sentences.Clear();

        // Add sentences from the question dialogue to the queue
        foreach (string sentence in questionDialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }
        // The after-question lines are only queued here; FinishAssigningQuestion runs from inside
        // DisplayNextSentence, and the next click shows the first line.
        if (questionDialogue != afterquestionDialogue)
        {
            DisplayNextSentence();
        }
    }

    // Method to display the next sentence in the dialogue
    public void DisplayNextSentence()
    {
        // Check if there are no more sentences in the queue
        if (sentences.Count == 0)
        {
            if (scriptThatCalled.npcStage == 0)
            {
                EndGreeting();
            }
            else if (scriptThatCalled.npcStage == 1)
            {
                AssignQuestion();
            }
            else if (scriptThatCalled.npcStage == 2)
            {
                FinishAssigningQuestion();
            }
            else if (scriptThatCalled.npcStage == 3)
            {
                FinishInitialDialogue();
            }
            else if (scriptThatCalled.npcStage == 4)
            {
                if (answeredIncorrectly)
                {
                    CloseDialogue();
                    // Reset after closing so the next conversation at stage 4 goes back to asking
                    // whether the player can answer.
                    answeredIncorrectly = false;
                }
                else
                {
                    CanPlayerAnswer(canyouAnswerDialogue);
                }
            }
            else if (scriptThatCalled.npcStage == 5)
            {
                ContinueTalking(IamDone);
                scriptThatCalled.npcStage = scriptThatCalled.npcStage + 1;
            }
            else if (scriptThatCalled.npcStage == 6)
            {
                CloseDialogue();
                track.CheckScore();
            }

            return;
        }

        // Retrieve and display the next sentence
        string sentence = sentences.Dequeue();
        dialogueText.text = sentence;

        // Stop any ongoing dialogue and start typing the new sentence
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
    }

    // Coroutine to show a sentence letter by letter
    IEnumerator TypeSentence(string sentence)
    {
        dialogueText.text = string.Empty;
        // Adds one character per frame, so a 40-character sentence takes 40 frames.
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            yield return null;
        }
    }

    // Method to end the initial conversation and move to asking a question
    private void EndGreeting()
    {
        ContinueTalking(beforequestionDialogue);
        // The stage is raised after queueing, so the next empty queue is handled as stage 1, which
        // is AssignQuestion.
        scriptThatCalled.npcStage = scriptThatCalled.npcStage + 1;
    }

    private void FinishAssigningQuestion()
    {
        ContinueTalking(afterquestionDialogue);
        scriptThatCalled.npcStage = scriptThatCalled.npcStage + 1;

        answerText1.text = string.Empty;
        answerText2.text = string.Empty;
        answerText3.text = string.Empty;
        answerText4.text = string.Empty;
    }

    // Method to finish the initial dialogue
    private void FinishInitialDialogue()
    {
        // Perform actions when ending a dialogue, maybe trigger animation or effect
        animator.SetBool("IsOpen", false);
        // Moves from 3 to 4, so the next BeginDialogue goes straight to ShowQuestion.
        scriptThatCalled.npcStage = scriptThatCalled.npcStage + 1;
        inChat = false;
        playerController.enabled = true;

        statImage.sprite = waitingSprite;
    }

    /// <summary>
    /// Closes the dialogue without changing the stage, so the player can come back at the same
    /// stage.
    /// </summary>
    private void CloseDialogue()
    {
        // Perform actions when ending a dialogue, maybe trigger animation or effect
        animator.SetBool("IsOpen", false);

        playerController.enabled = true;
        inChat = false;
    }

    // Method to assign a question to the clipboard for the player
    private void AssignQuestion()
    {
        pagenumimg.color = new Color(1f, 0f, 1f, 1f);

        // Clears the queue so that, with the stage now 2, the next DisplayNextSentence call goes
        // to FinishAssigningQuestion.
        sentences.Clear();

        scriptThatCalled.npcStage = scriptThatCalled.npcStage + 1;

        var currentQuestion = questionPool[questionIndex];
        questionTextToType = currentQuestion.questionText;
        dialogueText.text = questionTextToType;

        clipboardText.text = questionTextToType;

        // Stop any ongoing dialogue and start typing the new question
        StopAllCoroutines();
        StartCoroutine(TypeQuestion());

        var answer1 = currentQuestion.answers[0];
        answerText1.text = "A: " + answer1.answerText;
        var answer2 = currentQuestion.answers[1];
        answerText2.text = "B: " + answer2.answerText;
        var answer3 = currentQuestion.answers[2];
        answerText3.text = "C: " + answer3.answerText;
        var answer4 = currentQuestion.answers[3];
        answerText4.text = "D: " + answer4.answerText;

        clipa.text = answer1.answerText;
        clipb.text = answer2.answerText;
        clipc.text = answer3.answerText;
        clipd.text = answer4.answerText;
    }

    // Method to display a question to the player
    void ShowQuestion()
    {
        // Trigger animation or effect to signify starting dialogue
        animator.SetBool("IsOpen", true);

        var currentQuestion = questionPool[questionIndex];
        questionTextToType = currentQuestion.questionText;
        StopAllCoroutines();
        StartCoroutine(TypeQuestion());

        var answer1 = currentQuestion.answers[0];
        answerText1.text = "A: " + answer1.answerText;
        var answer2 = currentQuestion.answers[1];
        answerText2.text = "B: " + answer2.answerText;
        var answer3 = currentQuestion.answers[2];
        answerText3.text = "C: " + answer3.answerText;
        var answer4 = currentQuestion.answers[3];
        answerText4.text = "D: " + answer4.answerText;
    }

    // Coroutine to type out a question letter by letter
    IEnumerator TypeQuestion()
    {
        dialogueText.text = string.Empty;
        foreach (char letter in questionTextToType.ToCharArray())
        {
            dialogueText.text += letter;
            yield return null;
        }
    }
}
