/*
 * Runs one level as a scene-wide singleton: an intro countdown, score and coin totals, up to three
 * stars earned at score thresholds, and a finish screen that saves results through LoadAndSave.
 * Start launches initScene, which waits out the tutorial and then enables timeCanvas; AddPoints
 * feeds checkStart, which fires each star once and notifies MSMSit. CheckFinishGame schedules
 * Menufinish, which stores coins, high score and stars (chechHighStartNumber, then CheckNextLevel)
 * and two seconds later calls AnimationsStartFinish. Pause, Play and the speed button drive
 * Time.timeScale, and scene exits go through canvasLoading.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class ControllerScene : MonoBehaviour {

	/// <summary>
	/// Set by the first instance's Awake; later instances destroy their GameObject.
	/// </summary>
	public static ControllerScene controllerScene;

	[Header("References Initial")]
	public Text cellPointsText;
	public TurnController turnController;
	public int cellPoints;
	public Text score;
	public Image fillScore;
	public int pointsScore;
	public Text textCoinBronzeCanvasInit;
	public GameObject textPoints;//windows points and coins
	public int NumberLevelWorld;
	public GameObject canvasLoading;

	int coinPoints;
	/// <summary>
	/// Each flag makes its threshold in checkStart fire once per scene; the fourth guards the
	/// full-score message.
	/// </summary>
	bool FlagState1 = false;// bandera para verificar estado de partida
	bool FlagState2 = false;
	bool FlagState3 = false;
	bool FlagState4 = false;


	/// <summary>
	/// Reaching star two clears star one and star three clears star two, so with ascending
	/// thresholds only the highest star reached stays true, which is how Menufinish,
	/// AnimationsStartFinish and chechHighStartNumber read them.
	/// </summary>
	bool WinStart1 = false;
	bool WinStart2 = false;
	bool WinStart3 = false;
	string idiom;

	[Header("Reference to MSMSituacion")]
	public GameObject MSMSit;

	[Header("Conditions for Finish")]
	public int cantPlayers;
	public Text finishText;
	public timeCanvas timeCanvas;
	GameObject[] playersObjects;

	[Header("EFECT_SOUNDS")]
	public AudioClip Winner;
	public AudioClip ReadySound;
	public AudioClip GoSound;
	public AudioClip TimeUpSound;
	public AudioClip LevelUpSound;

	[Header("EXTRAS")]
	public bool SeMueveLaCamara;
	public bool InitTuto;
	public AudioClip BotonClick;
	public GameObject PanelGo;
	public Text SpeedTime;

	[Header("Conditions for Start")]
	public float totalPoinstScene;
	public int firstStartCondition;
	public int secondStartCondition;
	public int thirdStartCondition;

	[Header("References to start images")]
	public Image start1;
	public Animator Astart1;
	public Image start2;
	public Animator Astart2;
	public Image start3;
	public Animator Astart3;


	[Header("References Finish Scene")]
	public Animator cameraGameOver;
	public GameObject canvasInicial; 
	public GameObject canvasFinish;
	public GameObject coronaHighScore;
	public Text textCoinCanvas;
	public Text textScoreCanvas;
	public Text textHighScoreCanvas;
	public Text textFinishCanvas;
	public Sprite startGolden;
	public Image[]  startsFinish;
	public Animation newHighScore;
	public GameObject playerWin;
	public GameObject playerLoser;
	public GameObject playerCanvas;
	public GameObject TextFinish;
	public GameObject EfectMasDos;
	public GameObject EfectMenosDos;
	public GameObject EfectNothing;

	[Header("References for pause")]
	public GameObject menuPause;

	[Header("References to Next Level")]
	public int NumberWorld;
	public int CantStartsForNextLevel;
	public GameObject BotonNextLevel;
	public bool IsFinishLevelInWorld;

	void Awake()
	{
		// control del singleton
		if(controllerScene == null)
		{
			controllerScene = this;              
		}
		else if(controllerScene != this)
		{
			Destroy(gameObject);   // si ya existe el singleton, destruye esta instancia.
		}
		// Adds one to the ad counter each time a scene controller wakes.
		ControllerVideoAd.controllerVideoAd.AddCounterAd (1);
	}

	void Start() {
		if (!LoadAndSave.loadAndSave.Music) {
			// With music off, the main camera's background track is stopped.
			Camera.main.GetComponent<AudioSource> ().Stop ();
		}
		idiom = LoadAndSave.loadAndSave.IdiomaActual;

			StartCoroutine (initScene());

		cellPointsText.text = "= "+cellPoints;
	}

	IEnumerator initScene(){

		while(InitTuto) yield return null;

		// Once InitTuto is false (ButtonSkip clears it), each countdown step waits 0.7 s of scaled
		// time.
		yield return new WaitForSeconds (0.7f);
		canvasInicial.SetActive (true);
		finishText.gameObject.SetActive (true);

		// Only "Spanish" and "English" show text and play sounds; any other value skips both but
		// still hides PanelGo and enables timeCanvas.
		if (idiom == "Spanish") {
			// NumberLevelWorld is zero-based, so 0 is shown as level 1.
			finishText.text = "!NIVEL "+(NumberLevelWorld+1)+"!";
			yield return new WaitForSeconds (0.7f);
			finishText.text = "!LISTOS!";
			GetComponent<AudioSource> ().clip = ReadySound;
			GetComponent<AudioSource> ().Play ();

			yield return new WaitForSeconds (0.7f);
			finishText.text = "!YAAAA!";
			GetComponent<AudioSource> ().clip = GoSound;
			GetComponent<AudioSource> ().Play ();
		} else if (idiom == "English") {
			finishText.text = "LEVEL "+(NumberLevelWorld+1)+"!";
			yield return new WaitForSeconds (0.7f);

			GetComponent<AudioSource> ().clip = ReadySound;
			GetComponent<AudioSource> ().Play ();
			finishText.text = "READYYY!";
			yield return new WaitForSeconds (0.7f);
			finishText.text = "GOOOOOO!";
			GetComponent<AudioSource> ().clip = GoSound;
			GetComponent<AudioSource> ().Play ();
		}
		PanelGo.SetActive (false);
		yield return new WaitForSeconds (0.7f);
		finishText.gameObject.SetActive (false);
		// timeCanvas is enabled only now, after the countdown.
		timeCanvas.enabled = true;
	}

	public void ChangeCellPoints(int value){
		cellPoints += value;
		cellPointsText.text = "= "+cellPoints;
	}

	public void AddPoints(int points){
		pointsScore += points;
		score.text = pointsScore+"";
		// Example: 150 points of 300 gives 0.5; Image clamps fillAmount to 1 once the score passes
		// the total.
		float divitionPointsScore = pointsScore/totalPoinstScene; // calculamos el progreso de puntaje 

		fillScore.fillAmount = divitionPointsScore;
		checkStart ();
	}

	public void AddCash(int points){
		// Coins stay local until Menufinish adds them to the saved total.
		coinPoints += points;
		textCoinBronzeCanvasInit.text = ": "+coinPoints;
	}

	void checkStart(){
		// The checks are independent, so one large gain can cross several thresholds in one call:
		// with 100/200/300 and a jump from 90 to 250, stars one and two fire and only WinStart2
		// stays true.
		if (pointsScore >= firstStartCondition  && !FlagState1) {
			Astart1.SetTrigger ("winStart");
			WinStart1 = true;
			MSMSit.SetActive (true);
			MSMSit.SendMessage ("FirstCallSituation");
			FlagState1 = true;
		}

		if (pointsScore >=secondStartCondition && !FlagState2) {
			Astart2.SetTrigger ("winStart");
			WinStart2 = true;
			WinStart1 = false;
			MSMSit.SetActive (true);
			MSMSit.SendMessage ("SecondCallSituation");
			FlagState2 = true;
		}

		if (pointsScore >=thirdStartCondition && !FlagState3) {
			Astart3.SetTrigger ("winStart");
			WinStart3 = true;
			WinStart2 = false;
			MSMSit.SetActive (true);
			MSMSit.SendMessage ("ThirdCallSituation");
			FlagState3 = true;
		}

		// Full score sends the awesome message but awards no star.
		if (pointsScore >= totalPoinstScene && !FlagState4) {
			MSMSit.SetActive (true);
			MSMSit.SendMessage ("AwesomeCallSituation");
			FlagState4 = true;
		}
	} 
	/// <summary>
	/// Payload for the coinStart message: slot 0 holds the clock's remaining timePoints, slots 1 to
	/// 3 fixed values.
	/// </summary>
	float[] ReferencePointClock= new float[4];
	public void CheckFinishGame(string situation = ""){
		// No players left takes precedence over any situation string and returns after scheduling
		// Menufinish.
		if (cantPlayers == 0) {
			timeCanvas.StopCoroutine ("StartTime");
			ReferencePointClock [0] = timeCanvas.timePoints;
			ReferencePointClock [1] = 0.7735f;
			ReferencePointClock [2] = 0.1725f;
			ReferencePointClock [3] = 0.4588f;
			Instantiate (textPoints, this.transform.position, Quaternion.identity).SendMessage ("coinStart", ReferencePointClock);
			finishText.gameObject.SetActive (true);
			if (idiom == "Spanish") {
				finishText.text = "!PARTIDA TERMINADA!"; 
				textFinishCanvas.text = "Partida Terminada";
			} else if (idiom == "English") {
				finishText.text = "GAME FINISHED!";
				textFinishCanvas.text = "Game Finished";
			}


			GetComponent<AudioSource> ().clip = LevelUpSound;
			GetComponent<AudioSource> ().Play ();

			// Resetting timeScale after an x2 or x4 speed-up keeps the 4.5 s Invoke delay at real
			// length, since Invoke counts scaled time.
			Time.timeScale = 1f;
			Invoke ("Menufinish", 4.5f);
			return;
		}
		// Time running out kills every object tagged Player, destroying each after 1.2 s so its
		// death animation can play; any other situation string with players left does nothing.
		if (situation == "timeOverflow") {
			playersObjects = GameObject.FindGameObjectsWithTag ("Player");
			foreach (GameObject player in playersObjects) {
				player.gameObject.SendMessage ("AnimationDestroyDead");
				Destroy (player.gameObject, 1.2f);
			}
			finishText.gameObject.SetActive (true);
			if (idiom == "Spanish") {
				finishText.text = "!TIEMPO AGOTADO!"; 
				textFinishCanvas.text = "Tiempo Agotado";
			} else if (idiom == "English") {
				finishText.text = "TIME IS UP!";
				textFinishCanvas.text = "Time Is Up";
			}
			GetComponent<AudioSource> ().clip = TimeUpSound;
			GetComponent<AudioSource> ().Play ();
			Time.timeScale = 1f;
			// The last death has run the first branch and invoked Menufinish, which must run once.
			CancelInvoke ("Menufinish");
			Invoke ("Menufinish", 4.5f);

		}
	}

	void Menufinish(){
		// The effect reflects the best star: three gives EfectMasDos, one or two EfectMenosDos,
		// none EfectNothing.
		if (WinStart3) {
			EfectMasDos.SetActive (true);
		} else if (WinStart2 || WinStart1) {
			EfectMenosDos.SetActive (true);
		} else {
			EfectNothing.SetActive (true);
		}


		textCoinCanvas.text = ""+coinPoints;
		// Coins are added to the saved total and written at once, before the high-score check.
		LoadAndSave.loadAndSave.coinsBronze+= coinPoints;
		LoadAndSave.loadAndSave.Guardar ();
		textScoreCanvas.text = ""+pointsScore;

		// NumberWorld picks the saved table: 1 and 2 are normal worlds, 100 the expert world 1;
		// any other value logs and leaves the high-score text as it was.
		switch (NumberWorld) {
		case 1: //world 1 level normal
			// Only a strictly higher score replaces the record and shows the crown; a tie shows
			// the old record.
			if (pointsScore > LoadAndSave.loadAndSave.puntuacionMaximaWorld_1 [NumberLevelWorld]) {
				LoadAndSave.loadAndSave.puntuacionMaximaWorld_1 [NumberLevelWorld] = pointsScore;
				LoadAndSave.loadAndSave.Guardar ();
				textHighScoreCanvas.text = ""+pointsScore;
				coronaHighScore.SetActive (true);
			} else {
				textHighScoreCanvas.text = ""+LoadAndSave.loadAndSave.puntuacionMaximaWorld_1 [NumberLevelWorld];
			}
			break;
		case 2: //world 2 level normal
			if (pointsScore > LoadAndSave.loadAndSave.puntuacionMaximaWorld_2 [NumberLevelWorld]) {
				LoadAndSave.loadAndSave.puntuacionMaximaWorld_2 [NumberLevelWorld] = pointsScore;
				LoadAndSave.loadAndSave.Guardar ();
				textHighScoreCanvas.text = ""+pointsScore;
				coronaHighScore.SetActive (true);
			} else {
				textHighScoreCanvas.text = ""+LoadAndSave.loadAndSave.puntuacionMaximaWorld_2 [NumberLevelWorld];
			}
			break;
		case 100: //world 1 level Expert
			if (pointsScore > LoadAndSave.loadAndSave.puntuacionMaximaWorld_1_Expert [NumberLevelWorld]) {
				LoadAndSave.loadAndSave.puntuacionMaximaWorld_1_Expert [NumberLevelWorld] = pointsScore;
				LoadAndSave.loadAndSave.Guardar ();
				textHighScoreCanvas.text = ""+pointsScore;
				coronaHighScore.SetActive (true);
			} else {
				textHighScoreCanvas.text = ""+LoadAndSave.loadAndSave.puntuacionMaximaWorld_1_Expert [NumberLevelWorld];
			}
			break;
		default:
			Debug.Log("Error en NumberWorld");
			break;
		}





		canvasInicial.SetActive (false);
		canvasFinish.SetActive (true);
		chechHighStartNumber ();

		// Star animations start two seconds after the results canvas appears.
		Invoke ("AnimationsStartFinish", 2f);

	}
	public void AnimationsStartFinish(){

		// Gold images: star one leaves the last two of startsFinish unchanged, star two the last
		// one, star three none; with 3 images that is 1, 2 and 3 gold.
		if (WinStart1) {
			// RequireReceiver makes Unity log an error if TextFinish has no matching method.
			TextFinish.SendMessage ("First",new Vector2(-340,0) ,SendMessageOptions.RequireReceiver);
			canvasFinish.GetComponent<Animator> ().SetBool ("WinStart1", true);
			for (int i = 0; i < startsFinish.Length-2; i++) {
				startsFinish[i].sprite = startGolden;
			}
		} else if (WinStart2) {
			TextFinish.SendMessage ("Second",new Vector2(-340,0) ,SendMessageOptions.RequireReceiver);
			canvasFinish.GetComponent<Animator> ().SetBool ("WinStart2", true);
			for (int i = 0; i < startsFinish.Length-1; i++) {
				startsFinish[i].sprite = startGolden;
			}
		} else if (WinStart3) {
			if (pointsScore >= totalPoinstScene) {
				TextFinish.SendMessage ("Awesome",new Vector2(-340,0) ,SendMessageOptions.RequireReceiver);
			} else {
				TextFinish.SendMessage ("Third",new Vector2(-340,0) ,SendMessageOptions.RequireReceiver);
			}
			canvasFinish.GetComponent<Animator> ().SetBool ("WinStart3", true);
			for (int i = 0; i < startsFinish.Length; i++) {
				startsFinish[i].sprite = startGolden;
			}
		}

		// No star shows the loser figure; any star plays Winner and shows the winner figure.
		if(!WinStart1 && !WinStart2 && !WinStart3) {
			TextFinish.SendMessage ("Nothing",new Vector2(350,-60f) ,SendMessageOptions.RequireReceiver);
			playerCanvas.SetActive (true);
			playerLoser.SetActive (true); 
		} else {
			//audio clip winner
			canvasFinish.GetComponent<AudioSource> ().clip = Winner;
			canvasFinish.GetComponent<AudioSource> ().Play ();

			playerCanvas.SetActive (true);
			playerWin.SetActive (true);
		}
	}

	void chechHighStartNumber (){
		// calcStart becomes the highest star flag set, 0 to 3.
		int calcStart= 0;
		if (WinStart1) {
			calcStart = 1 ;
		}
		if (WinStart2) {
			calcStart = 2 ;
		}
		if (WinStart3) {
			calcStart = 3 ;
		}
		switch (NumberWorld) {
		case 1: 
			// Only an improvement counts, and only by the difference: saved 1 and now 3 adds 2 to
			// cantStarts and stores 3; an equal or lower result adds nothing.
			if (calcStart > LoadAndSave.loadAndSave.numberStartsWorld_1 [NumberLevelWorld]) {
				LoadAndSave.loadAndSave.cantStarts +=  calcStart - LoadAndSave.loadAndSave.numberStartsWorld_1 [NumberLevelWorld];
				LoadAndSave.loadAndSave.numberStartsWorld_1 [NumberLevelWorld] = calcStart;
				LoadAndSave.loadAndSave.Guardar ();
			}
			break;
		case 2:
			if (calcStart > LoadAndSave.loadAndSave.numberStartsWorld_2 [NumberLevelWorld]) {
				LoadAndSave.loadAndSave.cantStarts += calcStart - LoadAndSave.loadAndSave.numberStartsWorld_2 [NumberLevelWorld];
				LoadAndSave.loadAndSave.numberStartsWorld_2 [NumberLevelWorld] = calcStart;
				LoadAndSave.loadAndSave.Guardar ();
			}
			break;
		case 100: 
			if (calcStart > LoadAndSave.loadAndSave.numberStartsWorld_1_Expert [NumberLevelWorld]) {
				LoadAndSave.loadAndSave.cantStarts +=  calcStart - LoadAndSave.loadAndSave.numberStartsWorld_1_Expert [NumberLevelWorld];
				LoadAndSave.loadAndSave.numberStartsWorld_1_Expert [NumberLevelWorld] = calcStart;
				LoadAndSave.loadAndSave.Guardar ();
			}
			break;
		default:
			Debug.Log("Error 2 en NumberWorld");
			break;
		}

		// Runs after the star total may have grown, and even for an unknown NumberWorld.
		CheckNextLevel ();
	}

	void CheckNextLevel(){
		// The last level of a world shows no next-level button.
		if (IsFinishLevelInWorld)
			return;
		
		if (LoadAndSave.loadAndSave.cantStarts >= CantStartsForNextLevel) {// muestra el boton para pasar de nivel, por que se alcanzo la cantidad de estrellas necesarias
			BotonNextLevel.SetActive (true);
		}
	}

	public void animationExitBotons(string nameScene){
		GetComponent<AudioSource> ().clip = BotonClick;
		GetComponent<AudioSource> ().Play ();
		canvasFinish.GetComponent<Animator> ().SetTrigger ("ExitNivel");

		// The scene change waits 0.8 s so the ExitNivel animation can play.
		StartCoroutine (animationExitBotonsThread (nameScene));
	}
	public IEnumerator animationExitBotonsThread(string nameScene){
		yield return new WaitForSeconds (0.8f);
		BotonScene (nameScene);
	}


//	buttons

	public void BotonScene(string nameScene){
		GetComponent<AudioSource> ().clip = BotonClick;
		GetComponent<AudioSource> ().Play ();
		// timeScale is restored in case the exit comes from the pause menu, where it is 0.
		Time.timeScale = 1f;
		menuPause.SetActive (false);
		canvasInicial.SetActive (false);
		canvasLoading.SetActive (true);
		canvasLoading.SendMessage("ThisScene",nameScene); 
	}


	public void Pause(){
		GetComponent<AudioSource> ().clip = BotonClick;
		GetComponent<AudioSource> ().Play ();
		if (SeMueveLaCamara) {
			// Camera touch movement is turned off while paused and back on in Play, only on levels
			// where the camera moves.
			Camera.main.GetComponent<MoveToCameraTouch> ().AmSingle = false;
		}
		menuPause.SetActive (true);
		// Zero stops scaled time, physics steps and WaitForSeconds until Play or BotonScene sets
		// it back.
		Time.timeScale = 0f;
	}
	public void Play () {
		GetComponent<AudioSource> ().clip = BotonClick;
		GetComponent<AudioSource> ().Play ();
		if (SeMueveLaCamara) {
			Camera.main.GetComponent<MoveToCameraTouch> ().AmSingle = true;
		}
	
		menuPause.SetActive (false);
		Time.timeScale = 1f;
	}

	public void BotonNextLevelFunction(){
		// Next scene name uses the level index plus 2, one for zero-based counting and one for the
		// next level; world 1, index 0 gives "lvl1_2".
		animationExitBotons("lvl"+NumberWorld+"_"+(NumberLevelWorld+2));	
	}

	int ClickSpeed;
	public void SpeedTimeDuplicate(){
		// Each press cycles x1, x2, x4 and back, with ClickSpeed going 0, 1, 2, 0.
		switch(ClickSpeed){
		case 0:
			Time.timeScale = 2f;
			SpeedTime.text = "x2";
			ClickSpeed++; 
			break;
		case 1:
			Time.timeScale = 4f;
			SpeedTime.text = "x4";
			ClickSpeed++;
			break;
		default:
			Time.timeScale = 1f;
			SpeedTime.text = "x1";
			ClickSpeed = 0;
			break;
		}
	}



}
