/*
 * Drives the in-level dialogs and the switch between moving on foot and driving. The Dia_ methods
 * open a result or pause panel, set TimeController.isGamePaused, and call DisableVehControls to
 * hide the controls of the mode that TimeController.isCar marks as active. The Btn_ methods are
 * dialog buttons that resume play, restart the level or load another scene. robotBtn, carBtn and
 * their variants move the fighter or the car to a spawn point and change which camera and buttons
 * are shown, while btnCharacter replaces the selected drivable car with its dummy copy. Update
 * watches the car reference and starts lvlfailed once the car is gone; lvlfailed shows the failure
 * dialog after two seconds and freezes time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameDialogs : MonoBehaviour
{
    private int cash;
    /// <summary>
    /// This flag is static, so it outlives a scene load; Start sets it back to true each time this
    /// component starts.
    /// </summary>
    public static bool adschkr = true;

    /// <summary>
    /// These are the result and pause panels; each Dia_ method activates one of them together with
    /// allBG.
    /// </summary>
    public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	public GameObject allBG;
    
    /// <summary>
    /// DisableVehControls turns this canvas on and off together with the controls of the current
    /// mode.
    /// </summary>
    public GameObject canvas;
	public GameObject MD;
	
	/// <summary>
	/// These are the on-foot controls; Btn_Play turns them on and the car switches turn joystick
	/// and btnFire off.
	/// </summary>
	public GameObject joystick,btnFire,target,shield,fighter;
	
	public GameObject carUICam;
	/// <summary>
	/// btnCharacter reassigns car to the chosen drivecar, and Update treats a null or destroyed car
	/// as a failed level.
	/// </summary>
	public GameObject car;
	public GameObject carCam;
	public GameObject btnCar;
	public GameObject btnRobot;
	
	/// <summary>
	/// robotBtn places the fighter at robPos and carBtn places the car at carPos; btnCharacter
	/// replaces robPos with one of robpos1 to robpos7.
	/// </summary>
	public GameObject carPos,robPos;
	
	public GameObject BtnCarFire;
	public GameObject btncharacter;
	public GameObject policeSound;
    public GameObject helijoy;
    public GameObject video;  
	public TextMesh timesuccess,timefail;
	/// <summary>
	/// This text is filled once in Start from the myCash preference.
	/// </summary>
	public TextMesh tmcash;
    
	


/// <summary>
/// btnCharacter indexes these by playerControll.carselected from 1 to 7: dummycarN takes the place
/// of drivecarN, and robposN becomes the fighter's spawn point.
/// </summary>
public GameObject dummycar1,dummycar2,dummycar3,dummycar4,dummycar5,dummycar6,dummycar7;
	public GameObject drivecar1,drivecar2,drivecar3,drivecar4,drivecar5,drivecar6,drivecar7;
	public GameObject robpos1,robpos2,robpos3,robpos4,robpos5,robpos6,robpos7;
    /// <summary>
    /// ShowAdd and most Dia_ methods hide this button while a result dialog is open.
    /// </summary>
    public GameObject btn_Paused;

    
    public AudioClip carFireClip;
/// <summary>
/// Start takes this from the same object, and carFire plays carFireClip through it.
/// </summary>
AudioSource audioSource;
   
    private int[] timeToCompleteLevels = { 0, 0, 0, 10, 160,140, 120, 100, 120, 130,145, 150,165 };
    public static int CarID;
    public Button HealtVideoBtn;
    /// <summary>
    /// This static flag is reset to true in Start and cleared by Btn_CloseCarDeathHealtVideo.
    /// </summary>
    public static bool isCarHealtVideo = true;
    /// <summary>
    /// Btn_Play sets this to true, and Update shows HealtVideoBtn only after that has happened.
    /// </summary>
    private bool IsOpenHealtVideoBtn;
    /// <summary>
    /// Nothing in this class clears the flag; it only gets a fresh value when the scene reloads.
    /// </summary>
    private bool isLvlFailing;
    /// <summary>
    /// Btn_Next compares this static value with "Button 14" and "Button 14 (1)"; nothing in this
    /// class assigns it.
    /// </summary>
    public static string LevelName;
    public GameObject loading;

    void Start()
    {
        // Time.timeScale is global and survives Application.LoadLevel. Without this reset, a level
        // restarted after lvlfailed set the scale to 0 would stay frozen.
        Time.timeScale=1 ;
		adschkr = true;
        audioSource = GetComponent<AudioSource>();
        tmcash.text = PlayerPrefs.GetInt("myCash").ToString();
        IsOpenHealtVideoBtn = false;
        isCarHealtVideo = true;

        // The listener asks the Service component on Camera.main to play video 1, so the main
        // camera must carry that component when the button is clicked.
        HealtVideoBtn.onClick.AddListener(() =>
        {
            Camera.main.GetComponent<Service>().CallVideo(1);
        });
    }

	void Update()
	{
		// Unity's overloaded null check also catches a destroyed car; lvlfailed is started once,
		// however long the car stays missing.
		if(car==null && !isLvlFailing)
		{
			isLvlFailing = true;
			StartCoroutine("lvlfailed");
		}
        // The button is shown only when the VideoAppear preference is 1, Btn_Play has run, and the
        // player is on foot. In every other case it is hidden again on each frame.
        if (GlobalValue.VideoAppear == 1 && IsOpenHealtVideoBtn && !TimeController.isCar)
        {
            HealtVideoBtn.gameObject.SetActive(true);
        }
        else
        {
            HealtVideoBtn.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// The method only hides the pause button, and only if one is assigned. Dia_GameOver relies on
    /// it, since that method has no btn_Paused call of its own.
    /// </summary>
    public void ShowAdd()
    {
        if (btn_Paused)
        {
            btn_Paused.SetActive(false);
        }
    }
    //************DIALOG SUCCESS ************
    public void Dia_Success()
	{
        // On success the method pauses through TimeController, shows the panel, pays 100 cash,
        // hides the controls of the current mode and unlocks another level.
        ShowAdd();
      
        TimeController.isGamePaused = true;
        btn_Paused.SetActive(false);
        success.SetActive(true);
		// The new total is read from myCash and then written back. A missing key reads as 0, so
		// the first win stores 100.
		PlayerPrefs.SetInt("myCash",PlayerPrefs.GetInt("myCash")+100);
		allBG.SetActive(true);
		DisableVehControls(false);
		// LevelOpen grows by one per win and stops at 30. At 29 a win stores 30, and every later
		// win leaves it at 30.
		if(PlayerPrefs.GetInt("LevelOpen")<30)
			PlayerPrefs.SetInt("LevelOpen",PlayerPrefs.GetInt("LevelOpen")+1);

        // The ad is requested through the Service component on the main camera, after the
        // preferences have been written.
        Camera.main.GetComponent<Service>().CallShowAds();
    }

    //************DIALOG FAILED ************

    public void Dia_Failed()
	{
        // This follows the same sequence as Dia_Success but gives no cash or level reward.
        ShowAdd();
   
        TimeController.isGamePaused = true;
        btn_Paused.SetActive(false);
		failed.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);

        Camera.main.GetComponent<Service>().CallShowAds();
	}

    //************DIALOG PAUSED ************
    public void Dia_Paused(bool a)
	{
		// Passing true shows the pause panel and hides the controls; passing false reverses both.
		// Neither Time.timeScale nor isGamePaused is changed here; Btn_Resume sets them after
		// calling this with false.
		paused.SetActive(a);
		allBG.SetActive(a);
		DisableVehControls(!a);
	}
    


    //************DIALOG GAMEOVER ************
    public void Dia_GameOver()
	{
        // Unlike the other result dialogs, this one relies on ShowAdd to hide btn_Paused and
        // requests no ad.
        ShowAdd();

        TimeController.isGamePaused = true;
        gameover.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);

	}

    //************DIALOG TIMESUP ************
    public void Dia_TimesUp()
	{
        // This matches Dia_Failed but uses the timesup panel and makes no ad call.
        ShowAdd();

        TimeController.isGamePaused = true;
        btn_Paused.SetActive(false);
        timesup.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
	}

    //****** Enable Disable Player Controls ****
    public void DisableVehControls(bool a)
	{
		// The argument is the visibility to set, so callers pass false to hide. The canvas always
		// follows it, and the rest depends on TimeController.isCar. On foot it toggles joystick,
		// btnCar and fighter (if assigned); in a car it toggles btnRobot, carUICam and car (if
		// assigned). Passing true while on foot therefore also reactivates the fighter.
		canvas.SetActive(a);
		if(!TimeController.isCar)
		{
            joystick.SetActive(a);
			btnCar.SetActive(a);
			if(fighter)
			fighter.SetActive(a);
		}
		else {
			btnRobot.SetActive(a);
			carUICam.SetActive(a);
			if(car)
			car.SetActive(a);	
		}
	}
    //*********START BUTTON*********************
    public void Btn_Main() // DIALOG BUTTON On Main Menu
    {
        // GameObject.Find only finds an active object named BtnOnClickMusic, and the click sound
        // starts before the scene change is requested.
        GameObject.Find("BtnOnClickMusic").GetComponent<AudioSource>().Play();
        Application.LoadLevel("main");		
	}
public void Btn_Play()
	{
		

		    // This starts play once MD is closed. It turns on the fighter and its controls,
		    // enables TimeController on the main camera and sends SetTar to that object and its
		    // parents. It then starts the camera's music looping.
		    MD.SetActive(false);
			fighter.SetActive(true); 
			GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			shield.SetActive(true);
			target.SetActive(true);
			joystick.SetActive(true);
			btnFire.SetActive(true);
			btnCar.SetActive(true);
         video.SetActive(false);   
           
        // From this point Update may show HealtVideoBtn.
        IsOpenHealtVideoBtn = true;

        GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().Play();
		GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().loop = true;
    }
    //*********RESTART BUTTON*********************
    public void Btn_Restart() // DIALOG BUTTON
    {
        GameObject.Find("BtnOnClickMusic").GetComponent<AudioSource>().Play();
        Application.LoadLevel(Application.loadedLevel);
        loading.SetActive(true);
    }
    //*********NEXT BUTTON*********************

    public void Btn_Next() // DIALOG BUTTON
	{
        GameObject.Find("BtnOnClickMusic").GetComponent<AudioSource>().Play();
        // Two named level buttons override the default of loading the next build index: "Button
        // 14" loads the scene level1 and "Button 14 (1)" loads main. Otherwise a level at build
        // index 5 loads index 6.
        if (LevelName == "Button 14")
        {
            Application.LoadLevel("level1");
        }
		else if(LevelName == "Button 14 (1)")
        {
            Application.LoadLevel("main");
        }
        else
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }
    //*********RESUME BUTTON*********************
    
    public void Btn_Resume() // DIALOG BUTTON
    {
        // The panel is closed and the controls restored first; then the pause flag is cleared and
        // Time.timeScale returns to 1.
        GameObject.Find("BtnOnClickMusic").GetComponent<AudioSource>().Play();
        Dia_Paused(false);
		TimeController.isGamePaused = false;
		Time.timeScale=1;
	}
	
	/// <summary>
	/// This leaves the car for the fighter. On the fighter's PlayerController, each of AA through
	/// AA14 that is assigned has its BoxCollider made solid again by setting isTrigger to false;
	/// carBtn does the reverse.
	/// </summary>
	void robotBtn()
	{
		
		if(fighter.GetComponent<PlayerController>().AA)
		fighter.GetComponent<PlayerController>().AA.GetComponent<BoxCollider>().isTrigger = false;
		
		if(fighter.GetComponent<PlayerController>().AA1)
		fighter.GetComponent<PlayerController>().AA1.GetComponent<BoxCollider>().isTrigger = false;
		
		if(fighter.GetComponent<PlayerController>().AA2)
		fighter.GetComponent<PlayerController>().AA2.GetComponent<BoxCollider>().isTrigger = false;
		
		if(fighter.GetComponent<PlayerController>().AA3)
		fighter.GetComponent<PlayerController>().AA3.GetComponent<BoxCollider>().isTrigger = false;
		
		if(fighter.GetComponent<PlayerController>().AA4)
		fighter.GetComponent<PlayerController>().AA4.GetComponent<BoxCollider>().isTrigger = false;	

		if(fighter.GetComponent<PlayerController>().AA5)
		fighter.GetComponent<PlayerController>().AA5.GetComponent<BoxCollider>().isTrigger = false;

		if(fighter.GetComponent<PlayerController>().AA6)
		fighter.GetComponent<PlayerController>().AA6.GetComponent<BoxCollider>().isTrigger = false;
		
		if(fighter.GetComponent<PlayerController>().AA7)
		fighter.GetComponent<PlayerController>().AA7.GetComponent<BoxCollider>().isTrigger = false;
		
		if(fighter.GetComponent<PlayerController>().AA8)
		fighter.GetComponent<PlayerController>().AA8.GetComponent<BoxCollider>().isTrigger = false;
		
		if(fighter.GetComponent<PlayerController>().AA9)
		fighter.GetComponent<PlayerController>().AA9.GetComponent<BoxCollider>().isTrigger = false;
				
		if(fighter.GetComponent<PlayerController>().AA10)
		fighter.GetComponent<PlayerController>().AA10.GetComponent<BoxCollider>().isTrigger = false;
		
		if(fighter.GetComponent<PlayerController>().AA11)
		fighter.GetComponent<PlayerController>().AA11.GetComponent<BoxCollider>().isTrigger = false;
		
		if(fighter.GetComponent<PlayerController>().AA12)
		fighter.GetComponent<PlayerController>().AA12.GetComponent<BoxCollider>().isTrigger = false;
		
		if(fighter.GetComponent<PlayerController>().AA13)
		fighter.GetComponent<PlayerController>().AA13.GetComponent<BoxCollider>().isTrigger = false;
		
		if(fighter.GetComponent<PlayerController>().AA14)
		fighter.GetComponent<PlayerController>().AA14.GetComponent<BoxCollider>().isTrigger = false;
		
		// The fighter appears at robPos and takes the car's rotation, so it faces the way the car
		// was facing.
		fighter.transform.position = new Vector3(robPos.transform.position.x,robPos.transform.position.y,robPos.transform.position.z);
		fighter.transform.rotation = car.transform.rotation;
		
		// isCar must change here because DisableVehControls and Update both branch on it.
		TimeController.isCar = false;
		car.SetActive(false);
		carUICam.SetActive(false);
		BtnCarFire.SetActive(false);
		carCam.SetActive(false);
		btnRobot.SetActive(true);
		btnRobot.SetActive(false);
		btnCar.SetActive(true);
		joystick.SetActive(true);
		btnFire.SetActive(true);
		fighter.SetActive(true);
		
		
	}
	
	/// <summary>
	/// This mirrors robotBtn. It makes the AA colliders triggers, places the car at carPos with the
	/// fighter's rotation, sets isCar, and switches to the car camera and buttons.
	/// </summary>
	void carBtn()
	{
		
		if(fighter.GetComponent<PlayerController>().AA)
		fighter.GetComponent<PlayerController>().AA.GetComponent<BoxCollider>().isTrigger = true;
		
		if(fighter.GetComponent<PlayerController>().AA1)
		fighter.GetComponent<PlayerController>().AA1.GetComponent<BoxCollider>().isTrigger = true;
		
		if(fighter.GetComponent<PlayerController>().AA2)
		fighter.GetComponent<PlayerController>().AA2.GetComponent<BoxCollider>().isTrigger = true;
		
		if(fighter.GetComponent<PlayerController>().AA3)
		fighter.GetComponent<PlayerController>().AA3.GetComponent<BoxCollider>().isTrigger = true;
		
		if(fighter.GetComponent<PlayerController>().AA4)
		fighter.GetComponent<PlayerController>().AA4.GetComponent<BoxCollider>().isTrigger = true;	

		if(fighter.GetComponent<PlayerController>().AA5)
		fighter.GetComponent<PlayerController>().AA5.GetComponent<BoxCollider>().isTrigger = true;

		if(fighter.GetComponent<PlayerController>().AA6)
		fighter.GetComponent<PlayerController>().AA6.GetComponent<BoxCollider>().isTrigger = true;
		
		if(fighter.GetComponent<PlayerController>().AA7)
		fighter.GetComponent<PlayerController>().AA7.GetComponent<BoxCollider>().isTrigger = true;
		
		if(fighter.GetComponent<PlayerController>().AA8)
		fighter.GetComponent<PlayerController>().AA8.GetComponent<BoxCollider>().isTrigger = true;
		
		if(fighter.GetComponent<PlayerController>().AA9)
		fighter.GetComponent<PlayerController>().AA9.GetComponent<BoxCollider>().isTrigger = true;
				
		if(fighter.GetComponent<PlayerController>().AA10)
		fighter.GetComponent<PlayerController>().AA10.GetComponent<BoxCollider>().isTrigger = true;
		
		if(fighter.GetComponent<PlayerController>().AA11)
		fighter.GetComponent<PlayerController>().AA11.GetComponent<BoxCollider>().isTrigger = true;
		
		if(fighter.GetComponent<PlayerController>().AA12)
		fighter.GetComponent<PlayerController>().AA12.GetComponent<BoxCollider>().isTrigger = true;
		
		if(fighter.GetComponent<PlayerController>().AA13)
		fighter.GetComponent<PlayerController>().AA13.GetComponent<BoxCollider>().isTrigger = true;
		
		if(fighter.GetComponent<PlayerController>().AA14)
		fighter.GetComponent<PlayerController>().AA14.GetComponent<BoxCollider>().isTrigger = true;
		
		car.transform.position = new Vector3(carPos.transform.position.x,carPos.transform.position.y,carPos.transform.position.z);
		car.transform.rotation = fighter.transform.rotation;
		TimeController.isCar = true;
        joystick.SetActive(false);
        btnFire.SetActive(false);
		fighter.SetActive(false);
		carCam.SetActive(true);
		carUICam.SetActive(true);
		btnRobot.SetActive(true);
		btnRobot.SetActive(true);
		btnCar.SetActive(false);
		car.SetActive(true);
		BtnCarFire.SetActive(true);
	}
	
	/// <summary>
	/// This is the same switch as robotBtn but leaves the AA colliders alone and also hides
	/// btncharacter.
	/// </summary>
	void robotBtn2()
	{
		
		fighter.transform.position = new Vector3(robPos.transform.position.x,robPos.transform.position.y,robPos.transform.position.z);

		fighter.transform.rotation = car.transform.rotation;
		
		TimeController.isCar = false;
		car.SetActive(false);
		carUICam.SetActive(false);
		BtnCarFire.SetActive(false);
		btncharacter.SetActive(false);
		carCam.SetActive(false);
		btnRobot.SetActive(true);
		btnRobot.SetActive(false);
		btnCar.SetActive(true);
		joystick.SetActive(true);
		btnFire.SetActive(true);
		fighter.SetActive(true);
		
		
	}
	
	/// <summary>
	/// This is the same switch as carBtn but leaves the AA colliders alone and also shows
	/// btncharacter.
	/// </summary>
	void carBtn2()
	{
		
		car.transform.position = new Vector3(carPos.transform.position.x,carPos.transform.position.y,carPos.transform.position.z);
		car.transform.rotation = fighter.transform.rotation;
		
		TimeController.isCar = true;
		joystick.SetActive(false);
        btnFire.SetActive(false);
		fighter.SetActive(false);
		carCam.SetActive(true);
		carUICam.SetActive(true);
		btncharacter.SetActive(true);
		btnRobot.SetActive(true);
		btnRobot.SetActive(true);
		btnCar.SetActive(false);
		car.SetActive(true);
		BtnCarFire.SetActive(true);
	}
	
	/// <summary>
	/// This leaves the selected car. For playerControll.carselected from 1 to 7 it shows dummycarN
	/// where drivecarN stood, hides drivecarN, makes it car, and makes robposN the fighter's spawn.
	/// Values outside 1 to 7 leave car and robPos unchanged.
	/// </summary>
	void btnCharacter()
	{
		if(playerControll.carselected == 1)
{
	robPos = robpos1;
			dummycar1.SetActive(true);
			drivecar1.SetActive(false);
			// Each dummy gets its own vertical offset from its driven car: -1.2 for cars 1 and 6,
			// +0.2 for cars 2 and 4, -0.8 for cars 3 and 5, and +0.9 for car 7. For example, with
			// drivecar1 at y 3.0, dummycar1 is placed at 1.8.
			dummycar1.transform.position = new Vector3(drivecar1.transform.position.x,drivecar1.transform.position.y-1.2f,drivecar1.transform.position.z);
			dummycar1.transform.rotation = drivecar1.transform.rotation;
			dummycar1.GetComponent<BoxCollider>().enabled = true;
			car = drivecar1;
			
}
        if(playerControll.carselected == 2)
{
	robPos = robpos2;
			dummycar2.SetActive(true);
			drivecar2.SetActive(false);
			dummycar2.transform.position = new Vector3(drivecar2.transform.position.x,drivecar2.transform.position.y+0.2f,drivecar2.transform.position.z);
			dummycar2.transform.rotation = drivecar2.transform.rotation;
			dummycar2.GetComponent<BoxCollider>().enabled = true;
			car = drivecar2;
}
        if(playerControll.carselected == 3)
{
	robPos = robpos3;
			dummycar3.SetActive(true);
			drivecar3.SetActive(false);
			dummycar3.transform.position =  new Vector3(drivecar3.transform.position.x,drivecar3.transform.position.y-0.8f,drivecar3.transform.position.z);
			dummycar3.transform.rotation = drivecar3.transform.rotation;
			dummycar3.GetComponent<BoxCollider>().enabled = true;
			car = drivecar3;
}
        if(playerControll.carselected == 4)
{
	robPos = robpos4;
			dummycar4.SetActive(true);
			drivecar4.SetActive(false);
			dummycar4.transform.position = new Vector3(drivecar4.transform.position.x,drivecar4.transform.position.y+0.2f,drivecar4.transform.position.z);
			dummycar4.transform.rotation = drivecar4.transform.rotation;
			dummycar4.GetComponent<BoxCollider>().enabled = true;
			car = drivecar4;
}
        if(playerControll.carselected == 5)
{
	robPos = robpos5;
			dummycar5.SetActive(true);
			drivecar5.SetActive(false);
			dummycar5.transform.position = new Vector3(drivecar5.transform.position.x,drivecar5.transform.position.y-0.8f,drivecar5.transform.position.z);
			dummycar5.transform.rotation = drivecar5.transform.rotation;
			dummycar5.GetComponent<BoxCollider>().enabled = true;
			car = drivecar5;
}
        if(playerControll.carselected == 6)
{
	robPos = robpos6;
			dummycar6.SetActive(true);
			drivecar6.SetActive(false);
			dummycar6.transform.position = new Vector3(drivecar6.transform.position.x,drivecar6.transform.position.y-1.2f,drivecar6.transform.position.z);
			dummycar6.transform.rotation = drivecar6.transform.rotation;
			dummycar6.GetComponent<BoxCollider>().enabled = true;
			car = drivecar6;
}
        if(playerControll.carselected == 7)
{
	robPos = robpos7;
			dummycar7.SetActive(true);
			drivecar7.SetActive(false);
			dummycar7.transform.position = new Vector3(drivecar7.transform.position.x,drivecar7.transform.position.y+0.9f,drivecar7.transform.position.z);
			dummycar7.transform.rotation = drivecar7.transform.rotation;
			dummycar7.GetComponent<BoxCollider>().enabled = true;
			car = drivecar7;
}


		
		// The steps below run for any carselected value and use whatever car and robPos currently
		// hold.
		policeSound.GetComponent<AudioSource>().enabled = false;
		fighter.transform.position = new Vector3(robPos.transform.position.x, robPos.transform.position.y, robPos.transform.position.z);
		carUICam.SetActive(false);
		carCam.SetActive(false);
		btncharacter.SetActive(false);
		btnRobot.SetActive(false);
		carPos.SetActive(false);
        joystick.SetActive(true);
        btnFire.SetActive(true);
		fighter.SetActive(true);
		TimeController.isCar = false;

		// car now refers to the hidden drivecar. Making its Rigidbody kinematic means physics no
		// longer moves it, and its RadarSystem is disabled.
		car.GetComponent<Rigidbody>().isKinematic = true;
		car.GetComponent<RadarSystem>().enabled = false;
	}
	
	/// <summary>
	/// This plays the shot sound and raises the static fireController.isBulletFired flag, which
	/// this method never clears.
	/// </summary>
	void carFire()
	{
        audioSource.PlayOneShot(carFireClip);
		fireController.isBulletFired = true;
			
	}
	
	/// <summary>
	/// Update starts this by name. It sets GameUI.soundoff, waits two seconds, then opens the
	/// failure dialog through the GameDialogs on the main camera. WaitForSeconds counts scaled
	/// time, so the dialog only appears if timeScale stays above 0 during the wait.
	/// </summary>
	IEnumerator lvlfailed()
	{
		GameUI.soundoff =1 ;
		yield return new WaitForSeconds(2);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
        // Time is frozen only after the dialog is open; Start, Btn_Resume and
        // Btn_CloseCarDeathHealtVideo are where this class sets the scale back to 1.
        Time.timeScale = 0;
	}

    /// <summary>
    /// This clears the static isCarHealtVideo flag, hides the CarDeathHealtVideo child of the
    /// object named Canvas, and resumes time. GameObject.Find needs Canvas to be active, and the
    /// child must carry exactly that name.
    /// </summary>
    public void Btn_CloseCarDeathHealtVideo()
    {
        isCarHealtVideo = false;
        GameObject.Find("Canvas").transform.Find("CarDeathHealtVideo").gameObject.SetActive(false);
        Time.timeScale = 1;
    }


}
