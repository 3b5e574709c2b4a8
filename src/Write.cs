/*
 * Runs the in-game HUD. Immediate-mode GUI draws a pause label, a timed intro line, a mission
 * result line, a warning banner and a right-aligned status line. The status line comes with an
 * arrow rotated toward a beacon, and stat lines below it depend on the mission type. A separate UI
 * canvas shows instructions letter by letter with a typing sound. Callers set state through the
 * ecrire, Instruction and Clear methods. Update counts down the intro, computes the arrow angle
 * and wrong-way alert, and advances the typewriter. OnGUI draws the pause, intro and mission
 * labels in that order, and the first active one returns before anything below it. Each label's
 * size is cached behind an init flag, and setting a new message clears that flag so OnGUI measures
 * it again.
 */
using UnityEngine;

public class Write : MonoBehaviour {
	public bool isInstruction;
	public AudioSource audioTypeWriter;
	public GameObject InstructionCanvas;
	public UnityEngine.UI.Text InstructionText;
	private string msgInstruction;
	private int countLettreInstruction;
	/// <summary>
	/// Total seconds an instruction stays open, counted from InstructionMsg and so including the
	/// start delay. A time of 0 becomes 99999, which keeps the box open until InstructionEnd.
	/// </summary>
	private float countTotalInstruction;
	/// <summary>
	/// Seconds elapsed since InstructionMsg. It is compared against both the start delay and the
	/// total time.
	/// </summary>
	private float countDelayInstruction;
	private float countTimeInstruction;
	private float delayInstruction;


	// top left
	private int sizeTitre;
	private string msgTopLeft;
	private string msgIntro;
	private string msgMission;
	private string msgLimit;
	private Color colorTopLeft;
	private bool isPause;
	private Rect labelRectTopLeft;
	private Rect labelRectIntro;
	private Rect labelRectMission;
	private Rect labelRectPause;
	public Rect labelRectLeft;
	private Rect radarRectTopLeft;
	public bool hasFailedExplication = false;
	private bool labelTopLeft;
	private bool initLabelTopLeft;   
	private bool initLabelLeft;    //second left
	private bool initPause;
	private bool labelIntro;
	private bool initLabelIntro;
	private bool labelMission;
	private bool initLabelMission;
	private Color colorMission;
	private Color colorRouge;
	private Color colorVert;
	public string failedExplication =string.Empty;

	//Radar
	private Texture RadarTexture;
	private bool hasRadar = false;
	private Vector2 radarCenter;
	private Transform radarTarget;
	private Transform radarFrom;
	private Param2Point myParam2Point;
	/// <summary>
	/// Seconds left to show the intro label. Update counts it down to exactly 0.
	/// </summary>
	private float deltaIntro;
	/// <summary>
	/// Once set, the travel stats show only the final maximum distance, in white. Clear resets it.
	/// </summary>
	private bool isFin;  //fin fonction limite visualisation temps.
	private bool labelLimit;
	private bool radarAlert;
	/// <summary>
	/// Seconds spent facing away from the beacon. It builds up to the alert threshold and drains
	/// back down when the player turns back.
	/// </summary>
	private float beginCountAlert = 0f;
	private bool activeAlert;


	/// <summary>
	/// The arrow is a 54-unit square scaled by WidthRatio, and its pivot is the square's center.
	/// The player transform is looked up once here, and the radar uses it every frame.
	/// </summary>
	void Awake(){
		colorRouge = new Color(0.88f,0f,0f);
		colorVert = new Color(0f,0.88f,0f);

		hasFailedExplication = false;
		RadarTexture = (Texture2D)Resources.Load("img/a1n2");
		labelRectTopLeft  = new Rect(0,0,0,0);
        labelRectIntro = new Rect(0, 0, 0, 0);
        labelRectMission = new Rect(0, 0, 0, 0);
		labelRectPause = new Rect(0, 0, 0, 0);
		labelRectLeft = new Rect(0, 0, 0, 0);
		radarRectTopLeft =new Rect(0, 2*Config.WidthRatio, 54*Config.WidthRatio,54*Config.WidthRatio);
		radarCenter = new Vector2(radarRectTopLeft.width/2,radarRectTopLeft.height/2);
		radarFrom = GameObject.Find("Player").transform;
		myParam2Point = new Param2Point();
		isFin=false;
		colorTopLeft = Color.white;
		isPause = false;
		isInstruction = false;
		InstructionCanvas.SetActive(false);
	}

	public void changeTextFin(){ //Affichage scoretotal apres fin visu time mesure
		isFin = true;
	}

	public void changeBeacon(Transform t){
		radarTarget = t;
	}

	public void clearPause(){
		isPause = false;
		initLabelMission=false;
		initLabelTopLeft=false;
	}
	public void ecrirePause(){
		isPause = true;
		initPause=false;
	}

	/// <summary>
	/// Color codes are 0 white, 1 red and 2 green; any other code keeps the previous color. The
	/// beacon is looked up again on each call. If none exists, the last target is kept.
	/// </summary>
	public void ecrireTopLeft(string msg,int color,bool radar = true){  
		hasRadar = radar;
		radarAlert = false;
		if(Config.currentMISSION.Type == 24){ radarAlert = true;}
		if(GameObject.Find("Beacon")){radarTarget = GameObject.Find("Beacon").transform;}
		msgTopLeft = msg;
		if(color == 0){
			colorTopLeft = Color.white;
		}else if(color == 1){
			colorTopLeft = colorRouge;
		}else if(color == 2){
			colorTopLeft = colorVert;
		}

		labelTopLeft= true;
		// Clearing the init flag makes OnGUI resize the label to the new text and move the arrow
		// to its left.
		initLabelTopLeft = false;
		}

	/// <summary>
	/// Hides every label, the warning and any instruction, and stops the typing sound.
	/// </summary>
	public void Clear(){
        labelTopLeft = false;
        labelIntro = false;
        labelMission = false;
		labelLimit = false;
		deltaIntro= 0;
        ecrireLimit(false,string.Empty);
		radarAlert = false;
		InstructionEnd();
		isFin = false;
    }


	void Update(){
		if(deltaIntro > 0){
			deltaIntro -= Time.deltaTime;
			if(deltaIntro <= 0){
				deltaIntro = 0; 
			}
		}
		// calcul radar
		if(hasRadar && radarTarget != null){
			myParam2Point.calculParam(radarFrom.position, radarTarget.position, radarFrom.eulerAngles.y);
			// The alert needs more than 2 s facing over 90 degrees away, and it clears after
			// facing back drains the count at 1.5x speed. For example, a full 2 s takes about 1.33
			// s to drain. At exactly 90 degrees neither branch runs.
			if(radarAlert && Config.Step == 1){
				if(Mathf.Abs(myParam2Point.angleXZ) > 90f && !activeAlert){
					beginCountAlert += Time.deltaTime;
					if(beginCountAlert > 2f){activeAlert=true;}
				}else if(Mathf.Abs(myParam2Point.angleXZ) < 90f && beginCountAlert >0){
					beginCountAlert -= Time.deltaTime*1.5f;
					if(beginCountAlert <=0){activeAlert=false;}
				}
				// This is written every frame while the alert mode is on, so it replaces any other
				// warning text set through ecrireLimit.
				ecrireLimit(activeAlert,"!! Wrong Way !!");
			}
		}

		if(isInstruction){
			InstructionTypeWriter();
		}
	}

	void OnGUI()
	{
		GUI.skin = Config.guiskin;
		GUI.depth = 1;

		if(isPause){
			string amessage = "Pause";
			if(Config.MissionStep != 0){amessage = "Pause : "+Config.currentMISSION.line1;}

			// Sizes are computed once per pause. The pause style changes overwrite the shared
			// GameLabelTopLeft style, which is why clearPause clears the top-right and mission
			// init flags so those labels restyle themselves afterwards.
			if (!initPause){

				initPause=true;
				GUI.skin.GetStyle("GameLabelTopLeft").fontSize = Mathf.RoundToInt(22*Config.WidthRatio); 
				GUI.skin.GetStyle("GameLabelTopLeft").padding.right = Mathf.RoundToInt(10*Config.WidthRatio); 
				GUI.skin.GetStyle("GameLabelTopLeft").normal.textColor = Color.white; 

				Vector2 asize = GUI.skin.GetStyle("GameLabelTopLeft").CalcSize(new GUIContent(amessage)); 
				float awidth = asize.x + Mathf.RoundToInt(10*Config.WidthRatio); 
				float aheight = asize.y + (4*Config.WidthRatio); 
				labelRectPause.x = Screen.width - awidth;
				labelRectPause.y = 12*Config.HeightRatio; 
				labelRectPause.width = awidth;
				labelRectPause.height = aheight;
			}

			GUI.Label(labelRectPause, amessage ,"GameLabelTopLeft");
			return;
		}
        // The intro label shows only while its countdown is above 0, then falls through to the
        // labels below it.
        if (labelIntro && deltaIntro > 0)
        {
            if (!initLabelIntro)
            {
                initLabelIntro = true;
				GUI.skin.GetStyle("GameLabelTopLeft").fontSize = Mathf.RoundToInt(22*Config.WidthRatio); 
				GUI.skin.GetStyle("GameLabelTopLeft").padding.right = Mathf.RoundToInt(10*Config.WidthRatio); 
				GUI.skin.GetStyle("GameLabelTopLeft").normal.textColor = Color.white; 

				Vector2 asize = GUI.skin.GetStyle("GameLabelTopLeft").CalcSize(new GUIContent(msgIntro)); 
				float awidth = asize.x + Mathf.RoundToInt(10*Config.WidthRatio); 
				float aheight = asize.y + (4*Config.WidthRatio); 
				labelRectIntro.x = Screen.width - awidth;
				labelRectIntro.y = 12*Config.HeightRatio; 
				labelRectIntro.width = awidth;
				labelRectIntro.height = aheight;
            }
			GUI.Label(labelRectIntro, msgIntro ,"GameLabelTopLeft");
            return;
        }
        // Once set, the mission label covers all later HUD elements until Clear, because of the
        // return below.
        if (labelMission)
        {
            if (!initLabelMission)
            {
                initLabelMission = true;

				GUI.skin.GetStyle("GameLabelTopLeft").fontSize = Mathf.RoundToInt(30*Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelTopLeft").padding.right = Mathf.RoundToInt(10*Config.WidthRatio); 
				GUI.skin.GetStyle("GameLabelTopLeft").normal.textColor = colorMission;

				Vector2 asize = GUI.skin.GetStyle("GameLabelTopLeft").CalcSize(new GUIContent(msgMission));
				float awidth = asize.x + Mathf.RoundToInt(10*Config.WidthRatio); 
				float aheight = asize.y + (4*Config.WidthRatio); 
				labelRectMission.x = Screen.width - awidth;
				labelRectMission.y = 12*Config.HeightRatio; 
				labelRectMission.width = awidth;
				labelRectMission.height = aheight;
            }
			GUI.Label(labelRectMission,msgMission,"GameLabelTopLeft");
            return;
        }

		// The warning banner spans the full width at 15% of the screen height, and it draws
		// alongside the labels below it.
		if(labelLimit){
			GUI.skin.GetStyle("GameLabelLimit").fontSize = Mathf.RoundToInt(32*Config.WidthRatio);
			GUI.Label(new Rect(0,Screen.height*0.15f,Screen.width,50*Config.WidthRatio), msgLimit,"GameLabelLimit");
		}

		// While an instruction is active, the status line and stats stay hidden, even when the
		// instruction message is still empty.
		if(isInstruction)return;

		if(Config.showGUI){ // to toggle GUI show (cam)
	        if (labelTopLeft)
	        {
	            if (!initLabelTopLeft)
	            {
	                initLabelTopLeft = true;
					GUI.skin.GetStyle("GameLabelTopLeft").fontSize = Mathf.RoundToInt(19*Config.WidthRatio);
					GUI.skin.GetStyle("GameLabelTopLeft").padding.right = Mathf.RoundToInt(10*Config.WidthRatio); 
					GUI.skin.GetStyle("GameLabelTopLeft").normal.textColor = colorTopLeft; 

					Vector2 asize = GUI.skin.GetStyle("GameLabelTopLeft").CalcSize(new GUIContent(msgTopLeft)); 
					float awidth = asize.x + Mathf.RoundToInt(10*Config.WidthRatio); 
					float aheight = asize.y + (4*Config.WidthRatio); 
					labelRectTopLeft.x = Screen.width - awidth;
					labelRectTopLeft.y = 12*Config.HeightRatio; 
					labelRectTopLeft.width = awidth;
					labelRectTopLeft.height = aheight;
					if(hasRadar){
						// The arrow sits just left of the label and overlaps it by 10% of the
						// arrow's width.
						radarRectTopLeft.x = labelRectTopLeft.x - radarRectTopLeft.width*0.9f;
					}
				}
				GUI.Label(labelRectTopLeft,msgTopLeft,"GameLabelTopLeft");

				// radar
				if(hasRadar && radarTarget != null){
					// The GUI matrix is saved and then restored so that the rotation applies only
					// to the arrow texture.
					Matrix4x4 matrix = GUI.matrix;
					GUIUtility.RotateAroundPivot(myParam2Point.angleXZ, new Vector2(radarRectTopLeft.x+radarCenter.x,radarRectTopLeft.y+radarCenter.y));
					GUI.DrawTexture(radarRectTopLeft,RadarTexture);
					GUI.matrix = matrix;
				}
	        }


			// Stat lines are drawn only when MissionStep is 2.
			if(Config.MissionStep != 2)return;
			if (!initLabelLeft){  //second left
				initLabelLeft=true;
				GUI.skin.GetStyle("GameLabelLeft").fontSize = Mathf.RoundToInt(15*Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelLeft").padding.right = Mathf.RoundToInt(10*Config.WidthRatio); 
				GUI.skin.GetStyle("GameLabelLeft").normal.textColor = Color.white; 	

				GUI.skin.GetStyle("GameLabelLeft2").fontSize = Mathf.RoundToInt(13*Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelLeft2").padding.right = Mathf.RoundToInt(10*Config.WidthRatio); 
				GUI.skin.GetStyle("GameLabelLeft2").normal.textColor = Color.white; 	

			}

			string msgSecondLeft=string.Empty;
			string msgSecondLeft2=string.Empty;
			Color colorSecondLeft = Color.white;
			Color colorSecondLeft2 = Color.white;

	        // Each case fills at most two lines. A line left empty is not drawn, and if the first
	        // line is empty nothing is drawn at all.
	        switch (Config.currentMISSION.Type)
	        {
			case 5:  //time rings
				msgSecondLeft = "Time : "+Config.winScore+" sec"; 
				if(Config.currentMISSION.opt1 == 0){
					if(Config.currentScore != 0){colorSecondLeft2=colorRouge; msgSecondLeft2 = "Touched Ring : YES";}
					else{msgSecondLeft2 = "Touched Ring : NO";}

				}else if(Config.currentMISSION.opt1 == 1){
					if(Config.currentScore != 0){colorSecondLeft2=colorRouge; msgSecondLeft2 = "Touched Grass : YES";}
					else{msgSecondLeft2 = "Touched Grass : NO";}

				}else if(Config.currentMISSION.opt1 == 2){
					if(Config.currentScore != 0){colorSecondLeft2=colorRouge; msgSecondLeft2 = "Touched Border : YES";}
					else{msgSecondLeft2 = "Touched Border : NO";}
				}
	            break;
	        case 2:  //star
				msgSecondLeft = "Stars collected: "+Config.currentScore +" / 2";
	            break;
			case 36:  //star arriere
				msgSecondLeft = "Time : "+Config.winScore+" sec";
				if(Config.currentScore2 != 0){colorSecondLeft2=colorVert; msgSecondLeft2 = "Backwards  : YES";}
				else{msgSecondLeft2 = "Backwards  : NO"; colorSecondLeft2=Color.white;}
				break;
			case 33:
				if(Config.currentScore3 == 1){
					msgSecondLeft = "Stars collected: "+Config.currentScore +" / 2";
				}
				break;
			case 32:
				msgSecondLeft = "Stars collected: "+Config.currentScore +" / 2"; 
				msgSecondLeft2 = "Arrest progression : "+Config.currentScore2+"%";
				break;
			case 22:
				msgSecondLeft = "Stars collected: "+Config.currentScore +" / 2";
				break;
			case 37:
				msgSecondLeft = "Stars collected: "+Config.currentScore +" / 2";
				break;
			case 39:
				if(Config.currentMISSION.Id == 8 ||Config.currentMISSION.Id == 20 ){msgSecondLeft = "Stars collected: "+Config.currentScore +" / 2";}
				if(Config.currentMISSION.Id == 13){
					msgSecondLeft = "Stars collected: "+Config.currentScore +" / 1"; //mission officiel
					if(Config.currentScore3 == 0){
						colorSecondLeft2 = Color.white;
						msgSecondLeft2 = "Correct side up: YES";
					}else{
						colorSecondLeft2 = colorRouge;
						msgSecondLeft2 = "Correct side up: NO";
					}
				}
				break;
			case 34:
				msgSecondLeft = "Stars collected: "+Config.currentScore +" / 2";
				break;
			case 35:
				msgSecondLeft = "Stars : "+Config.currentScore +" / 2"; 
				if(Config.currentScore2 != 0){colorSecondLeft2=colorVert; msgSecondLeft2 = "Above fire  : YES";}
				else{msgSecondLeft2 = "Above fire  : NO"; colorSecondLeft2=Color.white;}
				break;

			case 25:
				msgSecondLeft = "Gangsters Crashed: "+Config.currentScore.ToString() +" / 3";
				break;
			case 40:
				msgSecondLeft = "Time : "+Config.winScore+" sec";
				msgSecondLeft2 = "Tank Health: "+NoEscapeRocket.healthPunzer.ToString("f0")+" %";
				break;
			case 41:
				// Tracing the Ids below: any Id other than 15 reads ChaseMission through one of
				// the first two branches, and Id 15 reads ChaseMission1.
				msgSecondLeft = "Time : "+Config.winScore+" sec"; 
				//mission alt
				if(Config.currentMISSION.Id != 7){
					msgSecondLeft2 = "Target Capture: "+ChaseMission.chasingProgress.ToString("f0") + " %";
					if(ChaseMission.isCHASING){colorSecondLeft2=Color.green;}else{colorSecondLeft2=Color.white;}
				}//mission radar
				else if(Config.currentMISSION.Id != 15){
					msgSecondLeft2 = "Target Capture: "+ChaseMission.chasingProgress.ToString("f0") + " %";
					if(ChaseMission.isCHASING){colorSecondLeft2=Color.green;}else{colorSecondLeft2=Color.white;}
				}
				if(Config.currentMISSION.Id == 15){
					msgSecondLeft2 = "Target Capture: "+ChaseMission1.chasingProgress.ToString("f0") + " %";
					if(ChaseMission1.isCHASING){colorSecondLeft2=Color.green;}else{colorSecondLeft2=Color.white;}
				}
				break;

			case 24://Amis radar
				msgSecondLeft = "Position : "+Utils.NbToPos(Mathf.FloorToInt(Config.currentScore2));
				break;

			case 29://toupie
				msgSecondLeft = "Collision Cars : "+Config.currentScore.ToString()+"";
				break;
			case 19://wolf
				if(Config.currentScore2 >0){
					msgSecondLeft2 = "Distance : "+Config.currentScore2.ToString("F1");
				}
				if(Config.currentMISSION.opt1 == 1){
					msgSecondLeft = "Wolf hurt : "+Config.currentScore;
				}else{
					msgSecondLeft = "Sheep hurt : "+Config.currentScore;
				}
				break;
			case 30:  //LAST DECO
					msgSecondLeft = "Exploded things : "+Config.currentScore+" / 5";
				break;
			case 27:  ///police group
				msgSecondLeft = "Timeleft : "+Config.winScore+" sec";
				msgSecondLeft2 = "Animals down : "+Config.currentScore;
				break;
			case 31://VOITURE GPS
				msgSecondLeft = "Timeleft : "+Config.winScore+" sec";
				msgSecondLeft2 = "Car Accident : "+Config.currentScore+" m";
				break;

				
			case 8: //travel
				float acomp = 0;
				// winScore is parsed as a number and compared with opt2 for red, then opt1 for
				// orange. For example, with opt1 100, opt2 150 and winScore "120", the line turns
				// orange. A currentScore of -1 shows dashes instead.
				if(!isFin && Config.currentScore != -1){
					acomp = float.Parse(Config.winScore);
					if(acomp >= Config.currentMISSION.opt2){
						colorSecondLeft = new Color(0.9f,0.18f,0.18f);
					}else if (acomp >= Config.currentMISSION.opt1){
						colorSecondLeft = new Color(0.9f,0.46f,0.17f);
					}

					msgSecondLeft = "Distance : "+Config.winScore+" m"; 
					msgSecondLeft2 = "Max Distance : "+Config.currentScore.ToString("F1") + " m";
				}else if(isFin){
					colorSecondLeft = new Color(1f,1f,1f);
					msgSecondLeft = "Max Distance : "+Config.winScore+" m"; 
				}else{
					msgSecondLeft = "Distance : -- m"; 
					msgSecondLeft2 = "Max Distance : -- m"; 
				}
				break;
			}



			// The box width comes from the wider of the two lines as measured in their own styles.
			// It is right-aligned and placed 6*HeightRatio below the status label.
			if(msgSecondLeft.Length >0){
				Vector2 asize;
				if(msgSecondLeft2.Length > 0){
					Vector2 asize1 = GUI.skin.GetStyle("GameLabelLeft").CalcSize(new GUIContent(msgSecondLeft)); 
					Vector2 asize2 = GUI.skin.GetStyle("GameLabelLeft2").CalcSize(new GUIContent(msgSecondLeft2)); 
					if(asize1.x < asize2.x){asize = asize2;}else{asize = asize1;}
				}else{
					asize = GUI.skin.GetStyle("GameLabelLeft").CalcSize(new GUIContent(msgSecondLeft)); 
				}
				float awidth = asize.x + Mathf.RoundToInt(10*Config.WidthRatio); 
				float aheight = asize.y+( 6*Config.WidthRatio); 
				labelRectLeft.x = Screen.width - awidth;
				labelRectLeft.y = 6*Config.HeightRatio+labelRectTopLeft.y+labelRectTopLeft.height; 
				labelRectLeft.width = awidth;
				labelRectLeft.height = aheight;

				GUI.color = colorSecondLeft;
				GUI.Label(labelRectLeft,msgSecondLeft,"GameLabelLeft");

				if(msgSecondLeft2.Length > 0){
					// The second line goes directly below the first, with a gap of 1*WidthRatio.
					labelRectLeft.y += labelRectLeft.height+1*Config.WidthRatio; 
					GUI.color = colorSecondLeft2;
					GUI.Label(labelRectLeft,msgSecondLeft2,"GameLabelLeft2");
				}
			}

		}
	}

	/// <summary>
	/// time is in seconds. Clearing initLabelIntro makes OnGUI resize the label for the new text.
	/// </summary>
	public void ecrireIntro(string msg, float time){
		deltaIntro = time;

		labelIntro = true;
		initLabelIntro = false;
    	msgIntro = msg;
    }
    public void ecrireLimit(bool write, string msg){
		msgLimit = msg;
		labelLimit= write;
    }
    /// <summary>
    /// Any instruction is closed first. Color 0 is white and every other value is red. When
    /// hasFailedExplication is set, failedExplication is added on a new line.
    /// </summary>
    public void ecrireMission(string msg, int color)
    {
		InstructionEnd();
		if(color == 0){
			colorMission = Color.white;
		}else{
			colorMission = colorRouge;
		}
        labelMission = true;
        initLabelMission = false;
        msgMission = msg;
		if(hasFailedExplication){msgMission = msgMission+"\n"+failedExplication;}
    }

	//MSG INSTRUCTION
	public void InstructionBegin(){
		// Turns instruction mode on with an empty message, so the HUD labels hide while the
		// typewriter shows nothing.
		isInstruction = true;
		msgInstruction = string.Empty;
	}

	/// <summary>
	/// Letters start after delay seconds, and the box closes once time seconds have passed since
	/// this call. For example, with delay 1 and time 5, typing starts at 1 s and the box closes at
	/// 5 s.
	/// </summary>
	public void InstructionMsg(string msg,float time,float delay){
		isInstruction = true;
		countLettreInstruction =0;
		countTimeInstruction = 0f;
		countDelayInstruction = 0f;
		delayInstruction = delay;
		if(time == 0){
			countTotalInstruction = 99999f;
		}else{
			countTotalInstruction = time;
		}
		msgInstruction = msg;
		InstructionText.text = string.Empty;
		InstructionCanvas.SetActive(true);
	}

	/// <summary>
	/// Also stops the typing sound, so Clear and ecrireMission silence it too.
	/// </summary>
	public void InstructionEnd(){
		isInstruction = false;
		InstructionCanvas.SetActive(false);
		audioTypeWriter.Stop();
	}
	/// <summary>
	/// The typewriter adds one letter every 0.06 s. Only 0.06 is subtracted from the timer, so
	/// leftover time carries to the next letter regardless of frame rate.
	/// </summary>
	private void InstructionTypeWriter(){
		if(msgInstruction.Length == 0 ){ return;}
		// Once countDelayInstruction reaches countTotalInstruction, timing stops and the text
		// remains until InstructionEnd.
		if(countDelayInstruction < countTotalInstruction){
			countDelayInstruction += Time.deltaTime;
			if(countDelayInstruction < delayInstruction){
				return;
			}
			if(countDelayInstruction > countTotalInstruction){
				InstructionEnd();return;
			}
		}

		//showing letters
		if(countLettreInstruction <= msgInstruction.Length){
			countTimeInstruction+= Time.deltaTime;
			// A count equal to the length gives the whole message. For example, a 10-letter
			// message is complete after 10 ticks and the sound stops after the 11th, at about 0.66
			// s.
			InstructionText.text = msgInstruction.Substring(0,countLettreInstruction);
			if(countTimeInstruction > 0.06f){
				countTimeInstruction -= 0.06f;
				countLettreInstruction++;
				//sound
				if(!audioTypeWriter.isPlaying){
					audioTypeWriter.Play();
				}
			}
		}else{
			// When every letter is shown, the typing sound stops while the text stays on screen.
			if(audioTypeWriter.isPlaying){
				audioTypeWriter.Stop();
			}
		}
	
	}
}
