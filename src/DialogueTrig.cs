/*
 * Starts a quiz conversation with an NPC. The trigger callbacks show a prompt while the player is
 * inside. An E press hands this object's eight dialogues, clipboard UI references, score value and
 * question index to the shared TutorialNPCDialogue, then calls BeginDialogue. The question index
 * is picked once, in Awake, so this NPC keeps the same question until the object is recreated.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueTrig : MonoBehaviour {
    public TutorialNPCDialogue dialogueManager;
    public Dialogue dialogue, dialogue2, dialogue3, dialogue4, dialogue5, dialogue6, dialogue7, dialogue8;

    public Text clipName, clipQues, a, b, c, d;
    public Image pageNum;
    public int scoreadd;
    public DataController dataCont;
    public int randomquestion;
    public GameObject interactText;
    public Image statusImage;
    public int npcStage;

    private bool inRange;

    private void Awake()
    {
        // The integer Random.Range excludes its upper bound, so the index stays within 0 to
        // questions.Length - 1.
        randomquestion = Random.Range(0, dataCont.GetCurrentRoundData().questions.Length);
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            inRange = true;
            interactText.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            inRange = false;
            interactText.SetActive(false);
        }

    }

    void Update()
    {
        // The inChat flag on the shared manager stops a second NPC from starting while one
        // conversation runs. It is set true here before BeginDialogue is called.
        if (Input.GetKeyDown("e") && inRange && !dialogueManager.inChat)
        {
            interactText.SetActive(false);
            dialogueManager.inChat = true;
            dialogueManager.scriptThatCalled = this;
            dialogueManager.greeting = dialogue;
            dialogueManager.beforequestionDialogue = dialogue2;
            dialogueManager.afterquestionDialogue = dialogue3;
            dialogueManager.canyouAnswerDialogue = dialogue4;
            dialogueManager.youAreWrong = dialogue5;
            dialogueManager.youAreRight = dialogue6;
            dialogueManager.IamDone = dialogue7;
            dialogueManager.NoAnswer = dialogue8;
            dialogueManager.pagenumimg = pageNum;
            dialogueManager.statImage = statusImage;
            dialogueManager.addscore = scoreadd;
            dialogueManager.clipboardName = clipName;
            dialogueManager.clipboardText = clipQues;
            dialogueManager.clipa = a;
            dialogueManager.clipb = b;
            dialogueManager.clipc = c;
            dialogueManager.clipd = d;
            dialogueManager.dataController = dataCont;
            dialogueManager.questionIndex = randomquestion;
            dialogueManager.BeginDialogue();
        }
    }
}
