/*
 * Runs one quiz round where answers arrive as objects entering this object's trigger. Start reads
 * the current round from the scene's DataController, picks a random question and shows it with
 * four lettered answers. A collider tagged box0 to box3 is scored against answers A to D, and
 * isRoundActive then blocks further drops while a coroutine waits. Afterwards either the next
 * question is shown and a new drop zone spawned, or the round-over message leads to loading the
 * scene at nextLevelNumber.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using Debug = UnityEngine.Debug;

public class GameController : MonoBehaviour
{
    public Text questionDisplayText;

    public GameObject DropZone;
    public Transform DropZoneSpawn;

    public GameObject nextLevelPanel;
    public int nextLevelNumber;

    public GameObject questionDisplay;

    public Text answerText1;
    public Text answerText2;
    public Text answerText3;
    public Text answerText4;

    private DataController dataController;
    private RoundData currentRoundData;
    private QuestionData[] questionPool;

    private bool isRoundActive;
    private int questionIndex;
    private AnswerData[] answerPool;

   
    void Start()
    {
        dataController = FindObjectOfType<DataController>();
        // Reads the round chosen by the DataController's roundnumber, which is also the counter
        // DecideIfDisplay tests.
        currentRoundData = dataController.GetCurrentRoundData();
        questionPool = currentRoundData.questions;

        // Choose a random question index
        questionIndex = Random.Range(0, questionPool.Length);

        ShowQuestion();


        // Drops are ignored until this point, after the first question is on screen.
        isRoundActive = true;
    }

    void ShowQuestion()
    {
        // Every question needs at least four answers, because indices 0 to 3 map to labels A to D.
        var currentQuestion = questionPool[questionIndex];
        questionDisplayText.text = currentQuestion.questionText;

        var answer1 = currentQuestion.answers[0];
        answerText1.text = "A: " + answer1.answerText;
        var answer2 = currentQuestion.answers[1];
        answerText2.text = "B: " + answer2.answerText;
        var answer3 = currentQuestion.answers[2];
        answerText3.text = "C: " + answer3.answerText;
        var answer4 = currentQuestion.answers[3];
        answerText4.text = "D: " + answer4.answerText;
    }
    void CorrectAnswer()
    {
        questionDisplayText.text = "Correct!";
        // coins is static, so the count lives on across scene loads and is read by ScoreText.
        ScoreController.coins += 1;
    }

    void IncorrectAnswer()
    {
        questionDisplayText.text = "Incorrect!";
    }

    public void OnTriggerEnter(Collider other)
    {
        if (!isRoundActive)
        {
            return;
        }
        // Only tags box0 to box3 score, and each picks the answer at the same index.
        var currentQuestion = questionPool[questionIndex];
        var answer1 = currentQuestion.answers[0];
        var answer2 = currentQuestion.answers[1];
        var answer3 = currentQuestion.answers[2];
        var answer4 = currentQuestion.answers[3];

        //TEST THE ANSWERS CORRECTNESS

        if (other.gameObject.tag == "box0")
        {
            box0IsIn(answer1.isCorrect);
        }
        else if (other.gameObject.tag == "box1")
        {
            box1IsIn(answer2.isCorrect);
        }
        else if (other.gameObject.tag == "box2")
        {
            box2IsIn(answer3.isCorrect);
        }
        else if (other.gameObject.tag == "box3")
        {
            box3IsIn(answer4.isCorrect);
        }

        // Any other tag starting with box still ends the active state without scoring.
        if (other.gameObject.tag.StartsWith("box"))
        {
            DecideIfDisplay();
        }

    }
    public void DecideIfDisplay()
    {
        // Cleared first so that drops arriving during the wait are rejected.
        isRoundActive = false;

        // For example, with three questions the round ends only once roundnumber is 3 or more at
        // drop time; at 0 to 2 the next question follows.
        if (dataController.roundnumber > questionPool.Length - 1)
        {
            StartCoroutine(ThisRoundIsOver());
        }
        else
        {
            StartCoroutine(DelaybetweenQuestions());
        }
    }

    public void ThisRoundHasEnded()
    {
        questionDisplayText.text = "This round is over.";

        StartCoroutine(LoadNextScene());
    }



    public void PickTheNextQuestion()
    {

        currentRoundData = dataController.GetCurrentRoundData();
        questionPool = currentRoundData.questions;
        // Picks uniformly from all questions of the round, so the same question can come up again.
        questionIndex = Random.Range(0, questionPool.Length);
    }


    //TEST FOR CORRECT ANSWER

    public void box0IsIn(bool isCorrect)
    {
        var currentQuestion = questionPool[questionIndex];
        if (currentQuestion.answers[0].isCorrect)
            {
                CorrectAnswer();
            }
            else
            {
                IncorrectAnswer();
            }
    }
    public void box1IsIn(bool isCorrect)
    {
        var currentQuestion = questionPool[questionIndex];
        if (currentQuestion.answers[1].isCorrect)
        {
            CorrectAnswer();
        }
        else
        {
            IncorrectAnswer();
        }
    }
    public void box2IsIn(bool isCorrect)
    {
        var currentQuestion = questionPool[questionIndex];
        if (currentQuestion.answers[2].isCorrect)
        {
            CorrectAnswer();
        }
        else
        {
            IncorrectAnswer();
        }
    }
    public void box3IsIn(bool isCorrect)
    {
        var currentQuestion = questionPool[questionIndex];
        if (currentQuestion.answers[3].isCorrect)
        {
            CorrectAnswer();
        }
        else
        {
            IncorrectAnswer();
        }
    }
    public void NoAnswer()
    {
        questionDisplayText.text = "You didn't answer.";
    }

    //TIMER

    private IEnumerator DelaybetweenQuestions()
    {
        // Wait for 3 seconds
        yield return new WaitForSeconds(3f);

        // Continue the rest of the code
        dataController.NextQuestion();

        // Runs after NextQuestion so that the pool is read for the advanced roundnumber.
        PickTheNextQuestion();
        ShowQuestion();
        // Drops count again from here, three seconds before the new drop zone appears.
        isRoundActive = true;

        yield return new WaitForSeconds(3f);


        NewZone();
    }

    private IEnumerator ThisRoundIsOver()
    {
        // Wait for 3 seconds
        yield return new WaitForSeconds(3f);

        // Continue the rest of the code
        ThisRoundHasEnded();
    }

    private IEnumerator LoadNextScene()
    {
        // Wait for 3 seconds
        yield return new WaitForSeconds(3f);
        // The panel shows after three seconds, and the scene loads by build index three seconds
        // later.
        nextLevelPanel.SetActive(true);
        yield return new WaitForSeconds(3f);

        SceneManager.LoadScene(nextLevelNumber);
    }
  
    private void NewZone()
    {
        // Adds a fresh copy of the DropZone prefab for each question; earlier copies are not
        // removed here.
        Instantiate(DropZone, DropZoneSpawn.position, DropZoneSpawn.rotation);
    }

}
