/*
 * Drives a branching conversation in two languages, and the integer id counts the steps. Each OK
 * or choice press runs SetValues, which sets up the buttons and input field for the next step,
 * then NextText, which starts the Read typewriter coroutine for that step's sentence and adds one
 * to id. Read types a sentence letter by letter with a voice blip per letter and stores how long
 * that takes in activatedelay. Deactivate is called right after it: it disables every button and
 * schedules Activate after that delay, so input only returns once the sentence is on screen.
 * Choice buttons set the flags that pick NextText's branch, and typed answers are copied into
 * yourName, hogar and comida. When a branch reaches its last step, End starts LastMessage, which
 * plays a closing sequence built from those answers and then quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    [Header("HUD")]
    public Text DialogText;
    /// <summary>
    /// Switched on by GameStart so the dialogue becomes visible; DialogText is the Text that Read
    /// and RemoveCredits write into.
    /// </summary>
    public GameObject DialogTextObject;
    /// <summary>
    /// Update rewrites the Text on this object every frame with the prompt for the chosen language,
    /// so the prompt follows the language picked at id 0 without any other call.
    /// </summary>
    public GameObject PlaceHolder;
    public GameObject inputfield;
    /// <summary>
    /// Full-screen flash. Button3 shows it at the kick step and ResetFlash hides it five seconds
    /// later; End shows it again for the ending.
    /// </summary>
    public GameObject flash;
    public GameObject background;
    /// <summary>
    /// Deactivate and Activate toggle the okActive flag on its Animator, but only while this object
    /// is active, so a hidden prompt is left alone.
    /// </summary>
    public GameObject okText;
    /// <summary>
    /// Activated only by End, as part of the ending.
    /// </summary>
    public GameObject lastFlash;

    public Font fontNeutral;
    public Font fontMale;
    public Font fontFemale;

    public Image homeImage;
    /// <summary>
    /// WriteCredits1 appends to this Text one character at a time; GameStart disables it together
    /// with homeImage when play begins.
    /// </summary>
    public Text credits1;


    [Header("Sound")]
    public AudioSource audiosource;
    /// <summary>
    /// Switched on by Button3 at the kick step. Once End sets end, Update lowers the volume of its
    /// AudioSource every frame.
    /// </summary>
    public GameObject audiomanager;
    /// <summary>
    /// Shown on the silent "..." step just before each branch's closing sentence, and hidden again
    /// on the step that calls End.
    /// </summary>
    public GameObject corazon;
    public AudioClip lastFlashSound;
    public AudioClip birds;
    public GameObject womb;

    /// <summary>
    /// Letter blips used by RandomSound. The neutral voice picks among its three clips at random,
    /// while the male and female voices play only their first clip.
    /// </summary>
    public AudioClip audioNeutral1;
    public AudioClip audioNeutral2;
    public AudioClip audioNeutral3;
    public AudioClip audioHombre1;
    public AudioClip audioHombre2;
    public AudioClip audioHombre3;
    public AudioClip audioMujer1;
    public AudioClip audioMujer2;
    public AudioClip audioMujer3;
    public AudioClip audioName1;

    /// <summary>
    /// button1 and button2 are a shared pair whose labels SetValues rewrites for each question.
    /// button3 appears only for the kick step, and okButton advances the dialogue through OK.
    /// </summary>
    [Header("Buttons")]
    public GameObject button1, button2, button3, okButton, creditsButton;

    /// <summary>
    /// SetValues copies this text into yourName, hogar and comida at ids 7, 20 and 24, before
    /// NextText clears the input field.
    /// </summary>
    public Text inputText;

    /// <summary>
    /// textSpeed is the delay in seconds between typed characters. Read also multiplies it into
    /// activatedelay and into the long pauses of a "..." sentence.
    /// </summary>
    [Header("other")]
    public float textSpeed;
    float curLetter;
    /// <summary>
    /// Step counter. NextText shows the sentence for id and then adds one, so while sentence n is
    /// on screen id already holds n + 1. That n + 1 is the value SetValues, the button handlers and
    /// Update compare against.
    /// </summary>
    public int id;
    /// <summary>
    /// Seconds before Activate re-enables the buttons. Each Read overwrites it as soon as it is
    /// started, so a Deactivate called right after starting a Read uses that sentence's length.
    /// LastMessage also waits on it to pace its sentences.
    /// </summary>
    public float activatedelay;
    bool sayingname;
    string testVoice;
    /// <summary>
    /// One-shot guard for End; once it is true, Update keeps lowering the music volume every frame.
    /// </summary>
    bool end = false;
    /// <summary>
    /// Hold flag: while it is true, Activate does nothing, so the buttons stay disabled until
    /// Active1 clears it. SetValues sets it when the name and home-word input steps begin.
    /// </summary>
    bool desactivateTemporal = false;
    /// <summary>
    /// Only "spanish" and "english" are matched anywhere. With any other value NextText shows
    /// nothing and does not advance id, and no label is rewritten. Button1 and Button2 set it at id
    /// 0.
    /// </summary>
    public string language;

    /// <summary>
    /// Typed answers and branch flags. awayfromhome, feelingGood, extrañar, alive, extrañar2 and
    /// necesitar are set by the choice buttons at ids 11, 12, 42, 43, 43 and 44. Only a Button1
    /// press ever sets one of them to true.
    /// </summary>
    [Header("public")]
    public string yourName;
    public bool awayfromhome;
    public bool feelingGood;
    /// <summary>
    /// Voice key compared by Update, RandomSound and LastMessage against "neutral", "male" and
    /// "female". Button1 and Button2 set it at the voice question, and Button2 at id 42 swaps male
    /// and female.
    /// </summary>
    public string curVoice;
    public string hogar;
    public string comida;
    public bool extrañar;
    public bool extrañar2;
    public bool necesitar;
    public bool alive;
    public bool changeVoice;

    // Start is called before the first frame update
    void Start()
    {
        
        // Replaces whatever was assigned in the Inspector with the AudioSource on this same
        // object; every letter blip and one-shot effect plays through it.
        audiosource = this.gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Labels are rewritten every frame rather than once, so they follow language as soon as it
        // is chosen at id 0.
        if(language == "spanish")
        {
            creditsButton.GetComponentInChildren<Text>().text = "Creditos";
            PlaceHolder.GetComponent<Text>().text = "Responder...";
        }
        else if(language == "english")
        {
            creditsButton.GetComponentInChildren<Text>().text = "Credits";
            PlaceHolder.GetComponent<Text>().text = "Answer...";
        }
        // Fades the music from the first frame after End runs, taking 0.3 off the volume each
        // frame.
        if (end == true)
        {
            audiomanager.GetComponent<AudioSource>().volume -= 0.3f;
        }

        //DESACTIVAR BOTON OKAY

        if(curVoice == "neutral" && id == 16)
        {
            // id is 16 right after the voice question (step 15) has been typed. Turning OK off
            // every frame overrides any pending Activate, so the player must pick a voice with
            // Button1 or Button2. Picking one moves curVoice away from "neutral" and releases OK.
            okButton.GetComponent<Button>().interactable = false;
            okText.GetComponent<Animator>().SetBool("okActive", false);
        }

        // The trigger for the chosen voice colour is set every frame and the other trigger reset,
        // so only one colour change is ever pending on the background Animator.
        if(curVoice == "male")
        {
            background.GetComponent<Animator>().SetTrigger("setblue");
            background.GetComponent<Animator>().ResetTrigger("setpink");
        }

        if (curVoice == "female")
        {
            background.GetComponent<Animator>().SetTrigger("setpink");
            background.GetComponent<Animator>().ResetTrigger("setblue");
        }
        
    }

    /// <summary>
    /// Runs from OK at id 0, once a language has been chosen, and turns the title screen into the
    /// dialogue view.
    /// </summary>
    void GameStart()
    {
        womb.SetActive(false);
        credits1.enabled = false;
        homeImage.enabled = false;
        creditsButton.SetActive(false);
        button1.SetActive(false);
        button2.SetActive(false);
        DialogTextObject.SetActive(true);
        // Button1 and Button2 tinted these at id 0 to mark the chosen language. They go back to
        // white because the same two buttons are reused for later yes/no and voice choices.
        button1.GetComponent<Image>().color = new Color(1f, 1f, 1f);
        button2.GetComponent<Image>().color = new Color(1f, 1f, 1f);
        // NextText types step 0 and moves id to 1. Its Read has already set activatedelay, so the
        // Deactivate that follows keeps the buttons off until that sentence is typed.
        NextText();
        Deactivate();
    }

    /// <summary>
    /// Final step of every branch. The end flag makes it run once: it clears the dialogue, removes
    /// OK so no further step can be requested, shows both flashes, plays the bird clip and hands
    /// over to LastMessage.
    /// </summary>
    void End()
    {
        if (end == false)
        {
            print("end");
            end = true;
            DialogText.text = string.Empty;
            okButton.SetActive(false);
            lastFlash.SetActive(true);
            flash.SetActive(true);
            audiosource.PlayOneShot(birds);
            StartCoroutine(LastMessage());
        }
    }

    /// <summary>
    /// Invoked by name from Button3, five seconds after the kick flash.
    /// </summary>
    void ResetFlash()
    {
        flash.SetActive(false);
    }
   

    /// <summary>
    /// Closing sequence: tints the text by voice, then types six sentences one after another, with
    /// the third and fourth chosen by awayfromhome and alive, and quits five seconds after the last
    /// one starts.
    /// </summary>
    IEnumerator LastMessage ()
    {
        // Only "male" gets the blue tint; "female" and any other value, "neutral" included, get
        // the same pink.
        if (curVoice == "male")
        {
            DialogText.color = new Color(0.231f, 0.525f, 0.709f, 1f);
        }
        else if (curVoice == "female")
        {
            DialogText.color = new Color(0.882f, 0.215f, 0.388f, 1f);
        }
        else
        {
            DialogText.color = new Color(0.882f, 0.215f, 0.388f, 1f);
        }

        yield return new WaitForSeconds(2);

        
        if(language == "spanish")
        {
            StartCoroutine(Read("Disfruta tu nueva vida."));
        }
        else if (language == "english")
        {
            StartCoroutine(Read("Welcome to your new life."));
        }

        // Read sets activatedelay to length × textSpeed + 1 as soon as it starts, so this wait
        // covers the typing of the sentence just started plus 1.5 s. With textSpeed 0.05, "Welcome
        // to your new life." (25 characters) gives 1.25 + 1 + 0.5 = 2.75 s before the next Read
        // clears it.
        yield return new WaitForSeconds(activatedelay + 0.5f);

        if(language == "spanish")
        {
        // hogar holds the word captured by SetValues at id 20.
        StartCoroutine(Read("Espero que esté llena de " + hogar + ", como tú lo pediste."));
        }
        else if (language == "english")
        {
            StartCoroutine(Read("I hope it's full of " + hogar + ", like you asked."));
        }

        yield return new WaitForSeconds(activatedelay + 0.5f);

        // alive is set only on the path where extrañar was answered yes; on other paths it keeps
        // its starting value. In Spanish, alive true gives the "enjoy your life with this voice"
        // sentence, and otherwise awayfromhome chooses between creating a home and being happy. In
        // English, the away case splits on alive, while at home both values give the same
        // sentence.
        if (language == "spanish")
        {
            if (awayfromhome == true)
            {
                if (alive == true)
                {
                    StartCoroutine(Read("El día de hoy tienes la oportunidad de disfrutar tu vida con esta voz."));
                }
                else if (alive == false)
                {
                    StartCoroutine(Read("El día de hoy tienes la oportunidad de crear tu propio hogar."));
                }
            }

            else if (awayfromhome == false)
            {
                if (alive == true)
                {
                    StartCoroutine(Read("El día de hoy tienes la oportunidad de disfrutar tu vida con esta voz."));
                }
                else if (alive == false)
                {
                    StartCoroutine(Read("El día de hoy tienes la oportunidad ser feliz."));
                }
            }
        }
        else if (language == "english")
        {
            if (awayfromhome == true)
            {
                if (alive == true)
                {
                    StartCoroutine(Read("Today you have the opportunity to enjoy your life with this voice."));
                }
                else if (alive == false)
                {
                    StartCoroutine(Read("Today you have the opportunity to create your own meaning of home."));
                }
            }

            else if (awayfromhome == false)
            {
                if (alive == true)
                {
                    StartCoroutine(Read("Today you have the opportunity to enjoy your life."));
                }
                else if (alive == false)
                {
                    StartCoroutine(Read("Today you have the opportunity to enjoy your life."));
                }
            }
        }

        yield return new WaitForSeconds(activatedelay + 0.5f);

        // When alive is false, the sentence is the same for either value of awayfromhome. When
        // alive is true, it depends on awayfromhome.
        if (language == "spanish")
        {
            if (awayfromhome == true)
            {
                if (alive == true)
                {
                    StartCoroutine(Read("No importa donde te encuentres."));
                }
                else if (alive == false)
                {
                    StartCoroutine(Read("Y poner en acción todo lo que esta voz te enseñó."));
                }
            }

            else if (awayfromhome == false)
            {
                if (alive == true)
                {
                    StartCoroutine(Read("Y recordarle lo mucho que le quieres."));
                }
                else if (alive == false)
                {
                    StartCoroutine(Read("Y poner en acción todo lo que esta voz te enseñó."));
                }
            }
        }
        else if (language == "english")
        {
            if (awayfromhome == true)
            {
                if (alive == true)
                {
                    StartCoroutine(Read("No matter where you are."));
                }
                else if (alive == false)
                {
                    StartCoroutine(Read("And make use of everything that this voice has taught you."));
                }
            }

            else if (awayfromhome == false)
            {
                if (alive == true)
                {
                    StartCoroutine(Read("Be happy with the owner of this voice."));
                }
                else if (alive == false)
                {
                    StartCoroutine(Read("And make use of everything that this voice has taught you."));
                }
            }
        }

        yield return new WaitForSeconds(activatedelay + 0.5f);

        if(language == "spanish")
        {
            StartCoroutine(Read("Gracias."));
        }
        else if (language == "english")
        {
            StartCoroutine(Read("Thanks."));
        }

        yield return new WaitForSeconds(activatedelay + 0.5f);

        if(language == "spanish")
        {
            // yourName is the name typed at step 6 and captured at id 7.
            StartCoroutine(Read("Suerte " + yourName + "."));
        }
        else if (language == "english")
        {
            StartCoroutine(Read("Good luck " + yourName + "."));
        }

        yield return new WaitForSeconds(5);

        // Reached five seconds after the last sentence starts; the application exits.
        Application.Quit();


    }

    /// <summary>
    /// Advances the dialogue: at id 0 it starts the game, and otherwise SetValues prepares the step
    /// and shows its sentence. Deactivate comes last so that it schedules Activate with the
    /// activatedelay of the sentence just started.
    /// </summary>
    public void OK()
    {
        if (id == 0)
        {
            GameStart();
        }
        else
        {
            SetValues();
        }

        Deactivate();
    }

    /// <summary>
    /// Types the credits in the chosen language into credits1; with any other language value
    /// nothing is typed but the button is still disabled.
    /// </summary>
    public void Credits()
    {
        if(language == "spanish")
        {
            StartCoroutine(WriteCredits1("Creadores del Juego: \n \n Alex Moreno \n Sam Ortega \n\n Agradecimientos: \n \n Robin Vega \n Kim Soto"));
        }
        else if (language == "english")
        {
            StartCoroutine(WriteCredits1("Game Creators: \n \n Alex Moreno \n Sam Ortega \n\n Special Thanks: \n \n Robin Vega \n Kim Soto"));
        }
        // WriteCredits1 appends rather than replaces. Disabling the button keeps a second press
        // from starting another coroutine that would mix a second copy into the first.
        creditsButton.GetComponent<Button>().interactable = false;
    }

    /// <summary>
    /// Typewriter for the credits. It appends one character every 0.02 s with a voice blip each,
    /// adding to whatever credits1 already holds.
    /// </summary>
    public IEnumerator WriteCredits1(string sentence)
    {
        foreach (char letter in sentence.ToCharArray())
        {
            RandomSound();
           
            credits1.text += letter;
            yield return new WaitForSeconds(0.02f);
        }
    }

    /// <summary>
    /// Appends a sentence to DialogText at textSpeed per character with a blip each. Unlike Read,
    /// it does not clear the text first and leaves activatedelay untouched.
    /// </summary>
    public IEnumerator RemoveCredits(string sentence)
    {
        foreach (char letter in sentence.ToCharArray())
        {
            RandomSound();

            DialogText.text += letter;
            yield return new WaitForSeconds(textSpeed);
        }
    }

    /// <summary>
    /// Typewriter used for every dialogue sentence. The code before the first yield runs inside
    /// StartCoroutine itself, so the text is cleared and activatedelay set before the caller's next
    /// statement runs.
    /// </summary>
    public IEnumerator Read(string sentence)
    {
        DialogText.text = string.Empty;
       
        // Time before the buttons return: one textSpeed per character plus one second. With
        // textSpeed 0.05, the 16-character "Can you hear me?" gives 0.8 + 1 = 1.8 s.
        activatedelay = sentence.Length * textSpeed + 1;
        foreach (char letter in sentence.ToCharArray())
        {
            RandomSound();

            // A sentence that is exactly "..." adds a pause of textSpeed × 15 after each dot, on
            // top of the normal one, and activatedelay grows by the same amount each time. With
            // textSpeed 0.05, each dot takes 0.8 s and the whole sentence 2.4 s.
            if (sentence == "...")
            {
                DialogText.text += letter;
                activatedelay += textSpeed * 15;
                yield return new WaitForSeconds(textSpeed * 15);
            }
            else
            {
                DialogText.text += letter;

            }
            yield return new WaitForSeconds(textSpeed);
        }
    }

    /// <summary>
    /// Shows the sentence for the current id in the chosen language, then adds one to id. Steps
    /// 11–13, 23, 25, 32–33 and 42 onward pick their sentence from the branch flags. The other
    /// steps up to 41 are shared, and each branch ends on the step that calls End.
    /// </summary>
    void NextText()
    {
        if(language == "spanish")
        {

            if (id == 0)
            {
                StartCoroutine(Read("¿Me escuchas?"));
            }

            else if (id == 1)
            {
                StartCoroutine(Read("Te siento."));
            }

            else if (id == 2)
            {
                StartCoroutine(Read("Sé que ya estás aquí."));
            }

            else if (id == 3)
            {
                StartCoroutine(Read("¿Tú me sientes?"));
            }

            else if (id == 4)
            {
                StartCoroutine(Read("Te escuchaba desde hace tiempo..."));
            }

            else if (id == 5)
            {
                StartCoroutine(Read("...pero ahora sé que tú puedes escucharme a mi."));
            }

            else if (id == 6)
            {
                StartCoroutine(Read("¿Cómo te llamas?"));
            }

            else if (id == 7)
            {
                StartCoroutine(Read("Te doy la bienvenida " + yourName + ", me gusta ese nombre."));
            }

            else if (id == 8)
            {
                StartCoroutine(Read("Gracias por estar aquí conmigo."));
            }

            else if (id == 9)
            {
                StartCoroutine(Read("Ya tan cerca de nosotros."));
            }

            else if (id == 10)
            {
                StartCoroutine(Read("Has estado lejos de casa ¿No es así?"));
            }

            else if (awayfromhome == true && id < 14)
            {
                // Steps 11–13 split on awayfromhome and then on feelingGood. Step 11 comes before
                // the feeling answer exists; feelingGood is set by Button1 at id 12, just before
                // step 12 is shown.
                if (id == 11)
                {
                    StartCoroutine(Read("Debe de ser duro, ¿Y cómo te sientes con eso?"));
                }

                else if (feelingGood == true)
                {
                    if (id == 12)
                    {
                        StartCoroutine(Read("..."));
                    }

                    else if (id == 13)
                    {
                        StartCoroutine(Read("Lo puedo entender, aún así debe de ser difícil."));
                    }
                }

                else if (id == 12)
                {
                    StartCoroutine(Read("Sé lo difícil que es."));
                }

                else if (id == 13)
                {
                    StartCoroutine(Read("Seguro ahí tambien te extrañan."));
                }
            }

            else if (awayfromhome == false && id < 14)
            {
                if (id == 11)
                {
                    StartCoroutine(Read("Ah, ya veo ¿Y cómo te sientes con eso?"));
                }

                else if (feelingGood == true)
                {
                    if (id == 12)
                    {
                        StartCoroutine(Read("Me alegra saber que te sientes bien en casa."));
                    }

                    else if (id == 13)
                    {
                        StartCoroutine(Read("Seguro te rodean personas que te aman."));
                    }
                }

                else if (feelingGood == false)
                {
                    if (id == 12)
                    {
                        StartCoroutine(Read("..."));
                    }

                    else if (id == 13)
                    {
                        StartCoroutine(Read("Lo puedo entender, quizá tú no tengas la culpa."));
                    }
                }
            }

            else if (id == 14)
            {
                StartCoroutine(Read("Bueno, " + yourName + "... Pero cuéntame."));
            }

            else if (id == 15)
            {
                StartCoroutine(Read("¿Qué voz te causa más felicidad?"));
            }

            else if (id == 16)
            {
                StartCoroutine(Read("Ahora te hablaré así."));
            }

            else if (id == 17)
            {
                StartCoroutine(Read("Es probable que te recuerde a alguien."));
            }

            else if (id == 18)
            {
                StartCoroutine(Read("Solo es porque quiero que te sientas bien."));
            }

            else if (id == 19)
            {
                StartCoroutine(Read("¿Qué es un hogar para ti en una sola palabra?"));
            }

            else if (id == 20)
            {
                StartCoroutine(Read("Interesante..."));
            }

            else if (id == 21)
            {

                StartCoroutine(Read("Para muchos es algo común, para otros algo distinto."));
               
            }

            else if (id == 22)
            {
                StartCoroutine(Read("Pero todos sabemos que es nuestro hogar."));
            }

            else if (id == 23)
            {
                if (awayfromhome == true)
                {
                StartCoroutine(Read("Hablando de eso ¿Cúal era tu comida favorita?"));
                }
                else if(awayfromhome == false)
                {
                StartCoroutine(Read("Hablando de eso, ¿Cúal es tu comida favorita?"));
                }
                

            }

            else if (id == 24)
            {
                StartCoroutine(Read("Suena delicioso."));
            }

            else if (id == 25)
            {
                if (awayfromhome == true)
                {
                    StartCoroutine(Read("Seguro por que estaba hecho con mucho amor."));
                }

                else if (awayfromhome == false)
                {
                    StartCoroutine(Read("Seguro por que está hecho con mucho amor."));
                }
            }

            else if (id == 26)
            {
                StartCoroutine(Read(yourName + ", ya casi llega tu momento."));
            }

            else if (id == 27)
            {
                StartCoroutine(Read("Pero me gustaría estar un instante más contigo."));
            }

            else if (id == 28)
            {
                StartCoroutine(Read("Porque tú eres toda mi vida..."));
            }

            else if (id == 29)
            {
                StartCoroutine(Read("Y yo sólo soy una parte temporal de la tuya."));
            }

            else if (id == 30)
            {
                StartCoroutine(Read("..."));
            }

            else if (id == 31)
            {
                StartCoroutine(Read("Es algo a lo que nos enfrentamos todos."));
            }

            else if (id == 32)
            {
                // Steps 32 and 33 form one sentence chosen by the pair feelingGood and
                // awayfromhome. The four conditions cover every combination, so exactly one of
                // them runs.
                if (feelingGood == false && awayfromhome == true)
                {
                    StartCoroutine(Read("Tú que te encuentras a esa distancia,"));
                }
                else if (feelingGood == true && awayfromhome == false)
                {
                    StartCoroutine(Read("Tal vez no ahora,"));
                }
                else if (feelingGood == false && awayfromhome == false)
                {
                    StartCoroutine(Read("Aunque a veces no lo pareciera,"));
                }
                else if (feelingGood == true && awayfromhome == true)
                {
                    StartCoroutine(Read("Pero apuesto que la distancia que nos separa,"));
                }
            }

            else if (id == 33)
            {
                if (feelingGood == false && awayfromhome == true)
                {
                    StartCoroutine(Read("más que nadie lo sabes."));
                }
                else if (feelingGood == true && awayfromhome == false)
                {
                    StartCoroutine(Read("pero en tu momento te tocará."));
                }
                else if (feelingGood == false && awayfromhome == false)
                {
                    StartCoroutine(Read("yo siempre te amo."));
                }
                else if (feelingGood == true && awayfromhome == true)
                {
                    StartCoroutine(Read("ha sido en señal de tu progreso."));
                }
            }

            else if (id == 34)
            {
                StartCoroutine(Read("..."));
            }

            else if (id == 35)
            {
                StartCoroutine(Read("Imagina que llegas a tu casa."));
            }

            else if (id == 36)
            {
                StartCoroutine(Read("Abres la puerta,"));
            }

            else if (id == 37)
            {
                StartCoroutine(Read("y al entrar, te llega un aroma muy peculiar."));
            }

            else if (id == 38)
            {
                StartCoroutine(Read("Un olor que solo tú conoces y amas."));
            }

            else if (id == 39)
            {
                StartCoroutine(Read("Es ese delicioso aroma a " + comida + "."));
            }

            else if (id == 40)
            {
                StartCoroutine(Read("Pero también alcanzas a percibir un sonido."));
            }

            else if (id == 41)
            {
                StartCoroutine(Read("Es esta voz ¿La extrañas?"));
            }

            else if (extrañar == true)
            {
                // From step 42 the path depends on the answers given at ids 42–44. extrañar with
                // alive calls End at step 48, and extrañar without alive calls it at 50. The
                // extrañar2 path ends at 50, the necesitar path at 49, and the path with neither
                // at 50.
                if (id == 42)
                {
                    StartCoroutine(Read("¿Aún está físicamente con nosotros?"));
                }

                else if (alive == true)
                {
                    if (awayfromhome == false)
                    {
                        if (id == 43)
                        {
                            StartCoroutine(Read("Quizá debes de darte un tiempo para pensar..."));
                        }

                        else if (id == 44)
                        {
                            StartCoroutine(Read("Considerar que esa persona no va a durar para siempre."));
                        }

                        else if (id == 45)
                        {
                            StartCoroutine(Read("Disfruta todo lo que vives con la persona que porta esta voz."));
                        }

                        else if (id == 46)
                        {
                            StartCoroutine(Read("..."));
                            // corazon appears on this silent step and is hidden two steps later,
                            // when End runs.
                            corazon.SetActive(true);
                        }

                        else if (id == 47)
                        {
                            StartCoroutine(Read("Creo que el momento ha llegado."));
                        }

                        else if (id == 48)
                        {
                            // End removes OK, so no further NextText call follows; lastFlashSound
                            // is played on top of the bird clip End has just started.
                            End();
                            audiosource.PlayOneShot(lastFlashSound);
                            corazon.SetActive(false);
                        }
                    }

                    // A separate if, but it cannot run together with the block above because
                    // awayfromhome has one value. It differs from that block only in steps 43 and
                    // 44.
                    if (awayfromhome == true)
                    {
                        if (id == 43)
                        {
                            StartCoroutine(Read("Posiblemente es tiempo de regresar a dar una visita."));
                        }

                        else if (id == 44)
                        {
                            StartCoroutine(Read("Tómate un tiempo de tu vida, porque las personas no somos para siempre."));
                        }

                        else if (id == 45)
                        {
                            StartCoroutine(Read("Disfruta todo lo que vives con la persona que porta esta voz."));
                        }

                        else if (id == 46)
                        {
                            StartCoroutine(Read("..."));
                            corazon.SetActive(true);
                        }

                        else if (id == 47)
                        {
                            StartCoroutine(Read("Creo que el momento ha llegado."));
                        }

                        else if (id == 48)
                        {
                            End();
                            audiosource.PlayOneShot(lastFlashSound);
                            corazon.SetActive(false);
                        }
                    }
                }

                else if (alive == false)
                {
                    // Without alive the branch is two steps longer, so its silent step is 48 and
                    // End comes at 50.
                    if (id == 43)
                    {
                        StartCoroutine(Read("Lo lamento..."));
                    }

                    else if (id == 44)
                    {
                        StartCoroutine(Read("Sé que es difícil."));
                    }

                    else if (id == 45)
                    {
                        StartCoroutine(Read("Estoy seguro que tuviste grandes memorias con esta voz."));
                    }

                    else if (id == 46)
                    {
                        StartCoroutine(Read("Pero también es momento de crear las tuyas."));
                    }

                    else if (id == 47)
                    {
                        StartCoroutine(Read("Estoy seguro de que a esa persona le encantaría verte feliz."));
                    }

                    else if (id == 48)
                    {
                        StartCoroutine(Read("..."));
                        corazon.SetActive(true);
                    }

                    else if (id == 49)
                    {
                        StartCoroutine(Read("Creo que el momento ha llegado."));
                    }

                    else if (id == 50)
                    {
                        End();
                        audiosource.PlayOneShot(lastFlashSound);
                        corazon.SetActive(false);
                    }
                }
            }

            else if (extrañar == false)
            {
                // Button2 at id 42 swapped curVoice just before this question, so it is typed with
                // the other voice's blips.
                if (id == 42)
                {
                    StartCoroutine(Read("¿Qué tal esta otra?"));
                }

                else if (extrañar2 == true)
                {
                    if (id == 43)
                    {
                        StartCoroutine(Read("..."));
                    }

                    else if (id == 44)
                    {
                        StartCoroutine(Read("Sé que a veces es díficl perdonar."));
                    }

                    else if (id == 45)
                    {
                        StartCoroutine(Read("Pero no sabes cuando será la última vez que podrás hacerlo."));
                    }

                    else if (id == 46)
                    {
                        StartCoroutine(Read("Considera que las personas no somos para siempre."));
                    }

                    else if (id == 47)
                    {
                        StartCoroutine(Read("Disfruta todo lo que vives con la persona que porta esa voz."));
                    }

                    else if (id == 48)
                    {
                        StartCoroutine(Read("..."));
                        corazon.SetActive(true);
                    }

                    else if (id == 49)
                    {
                        StartCoroutine(Read("Creo que el momento ha llegado."));
                    }

                    else if (id == 50)
                    {
                        End();
                        audiosource.PlayOneShot(lastFlashSound);
                        corazon.SetActive(false);
                    }
                }

                else if (extrañar2 == false)
                {
                    // When extrañar2 is false, one more yes/no question is asked at step 43, and
                    // the answer at id 44 sets necesitar.
                    if (id == 43)
                    {
                        StartCoroutine(Read("¿Entonces ya no necesitas a ninguna de estas voces?"));
                    }

                    else if (necesitar == true)
                    {
                        if (id == 44)
                        {
                            StartCoroutine(Read("Quizá debes de darte un tiempo para pensar..."));
                        }

                        else if (id == 45)
                        {
                            StartCoroutine(Read("Considerar que las personas no duran para siempre."));
                        }

                        else if (id == 46)
                        {
                            StartCoroutine(Read("Disfruta todo lo que vives con las personas que portan estas voces."));
                        }

                        else if (id == 47)
                        {
                            StartCoroutine(Read("..."));
                            corazon.SetActive(true);
                        }

                        else if (id == 48)
                        {
                            StartCoroutine(Read("Creo que el momento ha llegado."));
                        }

                        else if (id == 49)
                        {
                            End();
                            audiosource.PlayOneShot(lastFlashSound);
                            corazon.SetActive(false);
                        }
                    }

                    else if (necesitar == false)
                    {
                        // These two blocks cover only steps 44 and 45. From 46 on, both conditions
                        // fail and the shared steps below are reached; for example, id 46 with
                        // awayfromhome true skips both blocks and shows the "don't forget"
                        // sentence.
                        if (awayfromhome == true && id <= 45)
                        {
                            if (id == 44)
                            {
                                StartCoroutine(Read("Supongo que la distancia te hizo madurar más temprano."));
                            }

                            if (id == 45)
                            {
                                StartCoroutine(Read("No te culpo."));
                            }
                        }

                        else if (awayfromhome == false && id <= 45)
                        {
                            if (id == 44)
                            {
                                StartCoroutine(Read("Es probable que ya sepas lo suficiente."));
                            }

                            if (id == 45)
                            {
                                StartCoroutine(Read("Para salir y crear tu propio hogar."));
                            }
                        }

                        else if (id == 46)
                        {
                            StartCoroutine(Read("Pero no te olvides de quienes siempre te amaron."));
                        }

                        else if (id == 47)
                        {
                            StartCoroutine(Read("Porque siempre van a estar para tí."));
                        }

                        else if (id == 48)
                        {
                            StartCoroutine(Read("..."));
                            corazon.SetActive(true);
                        }

                        else if (id == 49)
                        {
                            StartCoroutine(Read("Creo que el momento ha llegado."));
                        }

                        else if (id == 50)
                        {
                            End();
                            audiosource.PlayOneShot(lastFlashSound);
                            corazon.SetActive(false);
                        }
                    }
                }
            }

            // Cleared after each step so that an answer does not carry into the next input step;
            // SetValues has already copied it where one is needed.
            inputfield.GetComponent<InputField>().text = string.Empty;
            // id moves on whether or not any branch started a sentence.
            id = id + 1;
        }

        // A separate if, not else if: language holds a single value, so only one of the two blocks
        // runs and id advances once per call. The English tree mirrors the Spanish one step for
        // step, so a change to one has to be copied into the other.
        if(language == "english")
        {
            if (id == 0)
            {
                StartCoroutine(Read("Can you hear me?"));
            }

            else if (id == 1)
            {
                StartCoroutine(Read("I can feel you."));
            }

            else if (id == 2)
            {
                StartCoroutine(Read("I know you are here."));
            }

            else if (id == 3)
            {
                StartCoroutine(Read("Can you feel me?"));
            }

            else if (id == 4)
            {
                StartCoroutine(Read("I've been listening to you for a while..."));
            }

            else if (id == 5)
            {
                StartCoroutine(Read("...but now i know you can hear me too."));
            }

            else if (id == 6)
            {
                StartCoroutine(Read("What's your name?"));
            }

            else if (id == 7)
            {
                StartCoroutine(Read("Welcome " + yourName + ", I like that name."));
            }

            else if (id == 8)
            {
                StartCoroutine(Read("Thanks for being here with me."));
            }

            else if (id == 9)
            {
                StartCoroutine(Read("Already so close to us."));
            }

            else if (id == 10)
            {
                StartCoroutine(Read("You've been away from home, haven't you?"));
            }

            else if (awayfromhome == true && id < 14)
            {
                if (id == 11)
                {
                    StartCoroutine(Read("Must be tough, how do you feel about that?"));
                }

                else if (feelingGood == true)
                {
                    if (id == 12)
                    {
                        StartCoroutine(Read("..."));
                    }

                    else if (id == 13)
                    {
                        StartCoroutine(Read("I get it, but it still has to be hard"));
                    }
                }

                else if (id == 12)
                {
                    StartCoroutine(Read("I know it's hard."));
                }

                else if (id == 13)
                {
                    StartCoroutine(Read("I'm sure they miss you over there as well."));
                }
            }

            else if (awayfromhome == false && id < 14)
            {
                if (id == 11)
                {
                    StartCoroutine(Read("Oh, I see, how that makes you feel?"));
                }

                else if (feelingGood == true)
                {
                    if (id == 12)
                    {
                        StartCoroutine(Read("I'm glad that you're happy in home."));
                    }

                    else if (id == 13)
                    {
                        StartCoroutine(Read("I'm sure you are surrounded by people who love you"));
                    }
                }

                else if (feelingGood == false)
                {
                    if (id == 12)
                    {
                        StartCoroutine(Read("..."));
                    }

                    else if (id == 13)
                    {
                        StartCoroutine(Read("I get it, perhaps it's not your fault."));
                    }
                }
            }

            else if (id == 14)
            {
                StartCoroutine(Read("Well, " + yourName + "... Tell me."));
            }

            else if (id == 15)
            {
                StartCoroutine(Read("What voice makes you happier?"));
            }

            else if (id == 16)
            {
                StartCoroutine(Read("I'll talk like this from now on."));
            }

            else if (id == 17)
            {
                StartCoroutine(Read("It may remind you of someone."));
            }

            else if (id == 18)
            {
                StartCoroutine(Read("It's just to make you feel confortable."));
            }

            else if (id == 19)
            {
                StartCoroutine(Read("What does home means to you in one word?"));
            }

            else if (id == 20)
            {
                StartCoroutine(Read("Interesting..."));
            }

            else if (id == 21)
            {

                StartCoroutine(Read("For some is something common, but for others it means something different."));

            }

            else if (id == 22)
            {
                StartCoroutine(Read("But we all know it's our home."));
            }

            else if (id == 23)
            {
                if (awayfromhome == true)
                {
                    StartCoroutine(Read("By the way, what was your favorite food?"));
                }
                else if (awayfromhome == false)
                {
                    StartCoroutine(Read("By the way, what's your favorite food?"));
                }


            }

            else if (id == 24)
            {
                StartCoroutine(Read("Sounds delicious."));
            }

            else if (id == 25)
            {
                if (awayfromhome == true)
                {
                    StartCoroutine(Read("For sure because it was prepared with love."));
                }

                else if (awayfromhome == false)
                {
                    StartCoroutine(Read("For sure because it is prepared with love."));
                }
            }

            else if (id == 26)
            {
                StartCoroutine(Read(yourName + ", it's almost the time."));
            }

            else if (id == 27)
            {
                StartCoroutine(Read("But I would like to stay a little bit longer with you."));
            }

            else if (id == 28)
            {
                StartCoroutine(Read("Because you are all my life..."));
            }

            else if (id == 29)
            {
                StartCoroutine(Read("But I am just a short part from yours."));
            }

            else if (id == 30)
            {
                StartCoroutine(Read("..."));
            }

            else if (id == 31)
            {
                StartCoroutine(Read("It's something we'll all face."));
            }

            else if (id == 32)
            {
                if (feelingGood == false && awayfromhome == true)
                {
                    StartCoroutine(Read("You are away from home..."));
                }
                else if (feelingGood == true && awayfromhome == false)
                {
                    StartCoroutine(Read("Maybe not now,"));
                }
                else if (feelingGood == false && awayfromhome == false)
                {
                    StartCoroutine(Read("Even if sometimes it doesn't seem,"));
                }
                else if (feelingGood == true && awayfromhome == true)
                {
                    StartCoroutine(Read("But I bet the distance between us,"));
                }
            }

            else if (id == 33)
            {
                if (feelingGood == false && awayfromhome == true)
                {
                    StartCoroutine(Read("You should know that."));
                }
                else if (feelingGood == true && awayfromhome == false)
                {
                    StartCoroutine(Read("but someday you will have to."));
                }
                else if (feelingGood == false && awayfromhome == false)
                {
                    StartCoroutine(Read("I always love you."));
                }
                else if (feelingGood == true && awayfromhome == true)
                {
                    StartCoroutine(Read("it has been because of your progress."));
                }
            }

            else if (id == 34)
            {
                StartCoroutine(Read("..."));
            }

            else if (id == 35)
            {
                StartCoroutine(Read("Imagine you arrive home,"));
            }

            else if (id == 36)
            {
                StartCoroutine(Read("you open the door,"));
            }

            else if (id == 37)
            {
                StartCoroutine(Read("when you enter, you get a peculiar smell."));
            }

            else if (id == 38)
            {
                StartCoroutine(Read("A smell you only know and love."));
            }

            else if (id == 39)
            {
                StartCoroutine(Read("It's that delightful smell of " + comida + "."));
            }

            else if (id == 40)
            {
                StartCoroutine(Read("But you're also able to hear a voice"));
            }

            else if (id == 41)
            {
                StartCoroutine(Read("It's this voice, do you miss it?"));
            }

            else if (extrañar == true)
            {
                if (id == 42)
                {
                    StartCoroutine(Read("It's this voice still physicaly here with us?"));
                }

                else if (alive == true)
                {
                    if (awayfromhome == false)
                    {
                        if (id == 43)
                        {
                            StartCoroutine(Read("You should give yourself time to think..."));
                        }

                        else if (id == 44)
                        {
                            StartCoroutine(Read("Consider that people doesn't last forever."));
                        }

                        else if (id == 45)
                        {
                            StartCoroutine(Read("Enjoy everything you live with the owner of this voice."));
                        }

                        else if (id == 46)
                        {
                            StartCoroutine(Read("..."));
                            corazon.SetActive(true);
                        }

                        else if (id == 47)
                        {
                            StartCoroutine(Read("I think the time has come."));
                        }

                        else if (id == 48)
                        {
                            End();
                            audiosource.PlayOneShot(lastFlashSound);
                            corazon.SetActive(false);
                        }
                    }

                    if (awayfromhome == true)
                    {
                        if (id == 43)
                        {
                            StartCoroutine(Read("Perhaps it's time to go back and make a visit."));
                        }

                        else if (id == 44)
                        {
                            StartCoroutine(Read("Take some time of you life, because people doesn't last forever"));
                        }

                        else if (id == 45)
                        {
                            StartCoroutine(Read("Enjoy everything you live with the owner of this voice."));
                        }

                        else if (id == 46)
                        {
                            StartCoroutine(Read("..."));
                            corazon.SetActive(true);
                        }

                        else if (id == 47)
                        {
                            StartCoroutine(Read("I think the time has come."));
                        }

                        else if (id == 48)
                        {
                            End();
                            audiosource.PlayOneShot(lastFlashSound);
                            corazon.SetActive(false);
                        }
                    }
                }

                else if (alive == false)
                {
                    if (id == 43)
                    {
                        StartCoroutine(Read("I'm sorry to hear that..."));
                    }

                    else if (id == 44)
                    {
                        StartCoroutine(Read("It must be tough."));
                    }

                    else if (id == 45)
                    {
                        StartCoroutine(Read("I'm sure you had great memories with that voice."));
                    }

                    else if (id == 46)
                    {
                        StartCoroutine(Read("But now it's the time to create your own."));
                    }

                    else if (id == 47)
                    {
                        StartCoroutine(Read("I know that person would like to see you happy."));
                    }

                    else if (id == 48)
                    {
                        StartCoroutine(Read("..."));
                        corazon.SetActive(true);
                    }

                    else if (id == 49)
                    {
                        StartCoroutine(Read("I think the time has come."));
                    }

                    else if (id == 50)
                    {
                        End();
                        audiosource.PlayOneShot(lastFlashSound);
                        corazon.SetActive(false);
                    }
                }
            }

            else if (extrañar == false)
            {
                if (id == 42)
                {
                    StartCoroutine(Read("What about this one?"));
                }

                else if (extrañar2 == true)
                {
                    if (id == 43)
                    {
                        StartCoroutine(Read("..."));
                    }

                    else if (id == 44)
                    {
                        StartCoroutine(Read("I know sometimes it's hard to forgive."));
                    }

                    else if (id == 45)
                    {
                        StartCoroutine(Read("But you don't know when it will be the last time you can do it."));
                    }

                    else if (id == 46)
                    {
                        StartCoroutine(Read("Remember people don't last forever."));
                    }

                    else if (id == 47)
                    {
                        StartCoroutine(Read("Enjoy everything you live with the owner of this voice."));
                    }

                    else if (id == 48)
                    {
                        StartCoroutine(Read("..."));
                        corazon.SetActive(true);
                    }

                    else if (id == 49)
                    {
                        StartCoroutine(Read("I think the time has come."));
                    }

                    else if (id == 50)
                    {
                        End();
                        audiosource.PlayOneShot(lastFlashSound);
                        corazon.SetActive(false);
                    }
                }

                else if (extrañar2 == false)
                {
                    if (id == 43)
                    {
                        StartCoroutine(Read("So you don't need anything else from these voices?"));
                    }

                    else if (necesitar == true)
                    {
                        if (id == 44)
                        {
                            StartCoroutine(Read("Perhaps you need some time to think..."));
                        }

                        else if (id == 45)
                        {
                            StartCoroutine(Read("Remember people don't last forever."));
                        }

                        else if (id == 46)
                        {
                            StartCoroutine(Read("Enjoy everything you live with the owner of this voice."));
                        }

                        else if (id == 47)
                        {
                            StartCoroutine(Read("..."));
                            corazon.SetActive(true);
                        }

                        else if (id == 48)
                        {
                            StartCoroutine(Read("I think the time has come."));
                        }

                        else if (id == 49)
                        {
                            End();
                            audiosource.PlayOneShot(lastFlashSound);
                            corazon.SetActive(false);
                        }
                    }

                    else if (necesitar == false)
                    {
                        if (awayfromhome == true && id <= 45)
                        {
                            if (id == 44)
                            {
                                StartCoroutine(Read("I guess that distance made you grow faster."));
                            }

                            if (id == 45)
                            {
                                StartCoroutine(Read("I don't blame you."));
                            }
                        }

                        else if (awayfromhome == false && id <= 45)
                        {
                            if (id == 44)
                            {
                                StartCoroutine(Read("Probably you already know enough."));
                            }

                            if (id == 45)
                            {
                                StartCoroutine(Read("To go out and make your own home."));
                            }
                        }

                        else if (id == 46)
                        {
                            StartCoroutine(Read("But don't forget about those who always loved you."));
                        }

                        else if (id == 47)
                        {
                            StartCoroutine(Read("Because they will always be there for you."));
                        }

                        else if (id == 48)
                        {
                            StartCoroutine(Read("..."));
                            corazon.SetActive(true);
                        }

                        else if (id == 49)
                        {
                            StartCoroutine(Read("I think the time has come."));
                        }

                        else if (id == 50)
                        {
                            End();
                            audiosource.PlayOneShot(lastFlashSound);
                            corazon.SetActive(false);
                        }
                    }
                }
            }




            // Same clearing and advance as in the Spanish block.
            inputfield.GetComponent<InputField>().text = string.Empty;
            id = id + 1;
        }
    }

    /// <summary>
    /// Sets up the UI for the step about to be shown, copying typed answers where they are due, and
    /// always ends by calling NextText. It is reached from OK, from both choice buttons and, by
    /// name, from Button3.
    /// </summary>
    void SetValues()
    {
        // Step 3 swaps OK for button3, so the only way forward is Button3, which later calls
        // SetValues at id 4 to swap them back.
        if (id == 3)
        {
            button3.SetActive(true);
            okButton.SetActive(false);
        }
        else if (id == 4)
        {
            button3.SetActive(false);
            okButton.SetActive(true);
        }

        else if (id == 6)
        {
            // The name field is shown and the hold is set, so Activate leaves the buttons off
            // until Active1 clears it.
            inputfield.SetActive(true);
            desactivateTemporal = true;
            okButton.GetComponent<Button>().interactable = false;
        }

        else if (id == 7)
        {
            // Read here at id 7, before NextText clears the field; step 7 then greets the player
            // by this name.
            yourName = inputText.text;
            inputfield.SetActive(false);
            okButton.SetActive(true);
        }

        else if (id == 10)
        {
            // Yes/no pair for the "away from home" question. OK is removed so one of the two must
            // be chosen: Button1 sets awayfromhome, while Button2 leaves it as it is.
            button1.SetActive(true);
            button2.SetActive(true);
            okButton.SetActive(false);

            if(language == "spanish")
            {
                button1.GetComponentInChildren<Text>().text = "Sí";
                button2.GetComponentInChildren<Text>().text = "No";
            }
            else if(language == "english")
            {
                button1.GetComponentInChildren<Text>().text = "Yes";
                button2.GetComponentInChildren<Text>().text = "No";
            }
        }

        else if (id == 11)
        {
            // The same buttons relabelled for the feeling question; this runs from Button1 or
            // Button2 at id 11.
            if (language == "spanish")
            {
                button1.GetComponentInChildren<Text>().text = "Bien";
                button2.GetComponentInChildren<Text>().text = "Mal";
            }
            else if (language == "english")
            {
                button1.GetComponentInChildren<Text>().text = "Good";
                button2.GetComponentInChildren<Text>().text = "Bad";
            }
        }

        else if (id == 12)
        {
            // Reached from the feeling answer at id 12: the choice pair goes away and OK comes
            // back.
            button1.SetActive(false);
            button2.SetActive(false);
            okButton.SetActive(true);
        }

        else if (id == 15)
        {
            // Voice choice: button1 (high) selects the female voice and button2 (low) the male
            // one. OK stays visible, but Update keeps it disabled until a voice is picked.
            button1.SetActive(true);
            button2.SetActive(true);

            if (language == "spanish")
            {
                button1.GetComponentInChildren<Text>().text = "Agudo";
                button2.GetComponentInChildren<Text>().text = "Grave";
            }
            else if (language == "english")
            {
                button1.GetComponentInChildren<Text>().text = "High";
                button2.GetComponentInChildren<Text>().text = "Low";
            }
        }

        else if (id == 16)
        {
            button1.SetActive(false);
            button2.SetActive(false);
        }

        else if (id == 19)
        {
            inputfield.SetActive(true);
            desactivateTemporal = true;
            okButton.GetComponent<Button>().interactable = false;
        }

        else if (id == 20)
        {
            inputfield.SetActive(false);
            desactivateTemporal = true;
            okButton.GetComponent<Button>().interactable = false;
            // The home word is copied before NextText clears the field; it is used again only in
            // LastMessage's second sentence.
            hogar = inputText.text;
        }

        else if (id == 23)
        {
            // The food field opens without the hold, so OK comes back after the usual delay.
            inputfield.SetActive(true);
            okButton.GetComponent<Button>().interactable = false;
        }

        else if (id == 24)
        {
            inputfield.SetActive(false);
            // comida is repeated back to the player at step 39.
            comida = inputText.text;
        }

        else if (id < 41)
        {
            // No other step below 41 needs a UI change.
            print("noice");
        }

        else if (id == 41)
        {
            // Yes/no pair for "do you miss this voice?"; the answer at id 42 sets extrañar.
            print("1");
            button1.SetActive(true);
            button2.SetActive(true);
            okButton.SetActive(false);

            if(language == "spanish")
            {
                button1.GetComponentInChildren<Text>().text = "Sí";
                button2.GetComponentInChildren<Text>().text = "No";
            }
            else if(language == "english")
            {
                button1.GetComponentInChildren<Text>().text = "Yes";
                button2.GetComponentInChildren<Text>().text = "No";
            }
        }

        else if (extrañar == true)
        {
            print("2");
            // At id 42 the pair stays, because the next question is also yes/no.
            if (id == 42)
            {

            }
            else if(alive == true)
            {
                // At id 43 the alive answer has been given, so the pair is replaced by OK; both
                // awayfromhome cases do the same.
                if(awayfromhome == false && id == 43)
                {
                    button1.SetActive(false);
                    button2.SetActive(false);
                    okButton.SetActive(true);
                }

                if (awayfromhome == true && id == 43)
                {
                    button1.SetActive(false);
                    button2.SetActive(false);
                    okButton.SetActive(true);
                }
            }
            else if(alive == false && id == 43)
            {
                button1.SetActive(false);
                button2.SetActive(false);
                okButton.SetActive(true);
            }
        }

        else if(extrañar == false && id > 42)
        {
            print("dude");
            // Once extrañar2 is answered yes at id 43, the pair is hidden. When it is answered no,
            // nothing changes at 43, which leaves the pair for the necesitar question; the pair is
            // then removed at id 44.
            if (extrañar2 == true && id == 43)
            {
                if (id == 43)
                {
                    button1.SetActive(false);
                    button2.SetActive(false);
                    okButton.SetActive(true);
                }
            }
            else if (extrañar2 == false && id == 44)
            {
                print("nope");
                if (necesitar == true)
                {
                    if (id == 44)
                    {
                        button1.SetActive(false);
                        button2.SetActive(false);
                        okButton.SetActive(true);
                    }
                }
                else if (necesitar == false && id == 44)
                {
                    button1.SetActive(false);
                    button2.SetActive(false);
                    okButton.SetActive(true);
                }
            }
        }

        // Always reached, so every SetValues call shows a sentence and advances id.
        NextText();
    }

    /// <summary>
    /// First choice button. At id 0 it picks Spanish and highlights itself; after that it gives the
    /// yes, good or high-voice answer, depending on id. Deactivate runs first and uses the
    /// activatedelay of the sentence currently shown.
    /// </summary>
    public void Button1()
    {
        Deactivate();
        if (id == 0)
        {
            language = "spanish";
            button1.GetComponent<Image>().color = new Color(0.95f, 0.4f, 0.52f);
            button2.GetComponent<Image>().color = new Color(1f, 1f, 13f);
            okButton.GetComponent<Button>().interactable = true;
        }
        // A new if rather than else if. At id 0 none of the following conditions match, because
        // the extrañar checks need id 43 or 44, so nothing else happens.
        if (id == 11)
        {
            awayfromhome = true;
            SetValues();
        }

        else if (id == 12)
        {
            feelingGood = true;
            SetValues();
        }

        else if (id == 16)
        {
            // Picks the female voice and types a confirmation in it. Once curVoice is not
            // "neutral", Update stops disabling OK, and the player can still switch with Button2
            // before pressing OK.
            Deactivate();
            curVoice = "female";
            if(language == "spanish")
            {
                StartCoroutine(Read("¿Prefieres ésta voz?"));
            }
            else if(language == "english")
            {
                StartCoroutine(Read("Do you prefer this voice?"));
            }
        }

        else if (id == 42)
        {
            // extrañar is set true; SetValues keeps the yes/no pair for the follow-up question.
            extrañar = true;
            SetValues();
        }

        else if(extrañar == true)
        {
            if(id == 43)
            {
                 // alive is also read later by LastMessage to choose its third and fourth
                 // sentences.
                 alive = true;
                SetValues();
            }
        }

        else if(extrañar == false)
        {
            if(id == 43)
            {
                extrañar2 = true;
                SetValues();
            }

            else if (extrañar2 == false && id == 44)
            {
                // Reached only at id 44, after extrañar2 was answered no.
                necesitar = true;
                SetValues();
            }
        }

    }

    /// <summary>
    /// Second choice button: English at id 0, then the no, bad or low-voice answer. At ids 11 and
    /// 12 it sets nothing, so awayfromhome and feelingGood keep their starting values.
    /// </summary>
    public void Button2()
    {
        Deactivate();
        if (id == 0)
        {
            language = "english";
            button2.GetComponent<Image>().color = new Color(0.95f, 0.4f, 0.52f);
            button1.GetComponent<Image>().color = new Color(1f, 1f, 13f);
            okButton.GetComponent<Button>().interactable = true;
        }

        if (id == 11)
        {
            SetValues();
        }

        else if (id == 12)
        {
            SetValues();
        }

        else if (id == 16)
        {
            curVoice = "male";
            if (language == "spanish")
            {
                StartCoroutine(Read("¿Prefieres ésta voz?"));
            }
            else if (language == "english")
            {
                StartCoroutine(Read("Do you prefer this voice?"));
            }
        }

        else if (id == 42)
        {
            // Answering no switches to the other gendered voice before the follow-up question; a
            // "neutral" voice is left unchanged.
            extrañar = false;
            print("wtf");
            if (curVoice == "male")
            {
                curVoice = "female";
            }
            else if(curVoice == "female")
            {
                curVoice = "male";
            }
            SetValues();
        }

        else if(extrañar == true)
        {
            if(id == 43)
            {
                alive = false;
                SetValues();
            }
        }

        else if (extrañar == false)
        {
            if (id == 43)
            {
                extrañar2 = false;
                SetValues();
            }

            else if (extrañar2 == false && id == 44)
            {
                necesitar = false;
                SetValues();
            }
        }

    }

    /// <summary>
    /// Acts only at id 4, after step 3 has swapped OK for button3. It plays the kick animations and
    /// flash and turns on the music object. After 0.8 s it calls SetValues, which hides button3,
    /// restores OK and shows step 4.
    /// </summary>
    public void Button3()
    {
        if (id == 4)
        {
            Deactivate();
            button3.GetComponentInChildren<Animator>().SetTrigger("kick");
            background.GetComponent<Animator>().SetTrigger("kick");

            flash.SetActive(true);
            // Both calls name their method as a string, so renaming ResetFlash or SetValues stops
            // them from being found.
            Invoke("ResetFlash", 5f);
            Invoke("SetValues", 0.8f);

            audiomanager.SetActive(true);
        }
    }

    /// <summary>
    /// Clears the hold set at the input steps and schedules Activate through Deactivate, so the
    /// buttons return after the current activatedelay.
    /// </summary>
    public void Active1()
    {
        desactivateTemporal = false;
        Deactivate();
    }

    /// <summary>
    /// Disables all four buttons and the OK prompt, then schedules Activate after activatedelay.
    /// Each call adds its own scheduled Activate and earlier ones are not cancelled, so the first
    /// to fire re-enables the buttons unless the hold is set.
    /// </summary>
    public void Deactivate()
    {
        if (okText.activeSelf)
        {
            okText.GetComponent<Animator>().SetBool("okActive", false);
        }
        
        button1.GetComponent<Button>().interactable = false;
        button2.GetComponent<Button>().interactable = false;
        button3.GetComponent<Button>().interactable = false;
        okButton.GetComponent<Button>().interactable = false;
        Invoke("Activate", activatedelay);
    }

    /// <summary>
    /// Re-enables all four buttons unless the hold flag is set. At the voice step, Update turns OK
    /// off again on later frames.
    /// </summary>
    public void Activate()
    {
        if (desactivateTemporal == false)
        {
            if (okText.activeSelf)
            {
                okText.GetComponent<Animator>().SetBool("okActive", true);
            }
        
            button1.GetComponent<Button>().interactable = true;
            button2.GetComponent<Button>().interactable = true;
            button3.GetComponent<Button>().interactable = true;
            okButton.GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// Plays one blip per typed character for the current voice; a curVoice other than the three
    /// keys plays nothing.
    /// </summary>
    void RandomSound()
    {
        
        // Random.Range with floats can return both ends, and Mathf.Round maps the result onto 1, 2
        // or 3; for example, 2.3 rounds to 2 and plays audioNeutral2. Mathf.Round sends an exact
        // half to the even integer, so the end values 0.5 and 3.5 give 0 and 4, which match no
        // clip.
        float rnd = Mathf.Round(Random.Range(0.5f, 3.5f));

        if (curVoice == "neutral")
        {

            if (rnd == 1f)
            {
                audiosource.PlayOneShot(audioNeutral1);
            }

            else if (rnd == 2f)
            {
                audiosource.PlayOneShot(audioNeutral2);
            }

            else if (rnd == 3f)
            {
                audiosource.PlayOneShot(audioNeutral3);
            }
        }

        else if(curVoice == "male")
        {
            audiosource.PlayOneShot(audioHombre1);
        }

        else if (curVoice == "female")
        {
            audiosource.PlayOneShot(audioMujer1);
        }
    }
}
