/*
 * Fills Config.AllMissions with the fixed mission catalogue. setAllMissions first empties an
 * existing list or creates one, so calling it again rebuilds the list instead of adding
 * duplicates. It then adds twenty entries with Ids 1 to 20 in order, so each entry's list index is
 * its Id minus one. Each entry gets a type code, star thresholds with label, unit and sign texts,
 * optional opt values and its display lines; fields not set keep OneMission's own defaults.
 */
using UnityEngine;
using System.Collections.Generic;

public static class InitMissions
{
	public static void setAllMissions()
	{
		// A null list is replaced; a non-empty one is cleared in place, keeping the same list
		// object for any code already holding it.
		if(Config.AllMissions!=null)
		{
			if(Config.AllMissions.Count>0)
				Config.AllMissions.Clear();
		}
		else
			Config.AllMissions=new List<OneMission>();

		// One variable is reused for all twenty entries; each block starts by assigning a fresh
		// OneMission so no settings carry over from the previous entry.
		OneMission mission;

		//==========================================
		//=========== TRAINING : LANDING 
		//==========================================
		mission=new OneMission();

		//HELP
		mission.Id=1;

		// When EndMission finishes a mission, FIN routes type 33 to CheckMain.MissionOK before
		// WinMission.
		mission.Type=33;//Training Landing+Flying

		mission.HasSB=false;
		mission.TypeSB=0;//No Sandbox

		// Here the thresholds are star counts, paired with the "Stars collected" label, an empty
		// unit and "=" sign texts; the three-star value is the larger one.
		mission.star3=2.0f;
		mission.star2=1.0f;
		mission.starmsg="Stars collected";
		mission.starunite=string.Empty;
		mission.starsigne2="=";
		mission.starsigne3="=";
		mission.line1="Tutorial";
		mission.line2="Learn to fly you copter";
		mission.introCam1="Take off, move to the checkpoints";
		mission.introCam2="and Land on the pad";
		mission.introCam3="Try to get stars !";
		
		Config.AllMissions.Add(mission);
		//==========================================
		//=========== TRAINING : RESCUE LEVEL 1
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=2;//No Help
		
		// Type 34 goes to RescueHeli.MissionOK in EndMission.FIN; mission 16 uses the same type
		// and differs here only in opt1 and the texts.
		mission.Type=34;//rescue
		
		// HasSB is true on missions 2, 5, 10, 13, 14, 16 and 17, and TypeSB is 0 on every entry.
		mission.HasSB=true;
		mission.TypeSB=0;//No Sandbox
		
		mission.star3=2.0f;
		mission.star2=1.0f;
		mission.starmsg="Stars collected";
		mission.starunite=string.Empty;
		mission.starsigne2="=";
		mission.starsigne3="=";
		mission.line1="Rescue Tempest";
		mission.line2="Winching up into a helicopter";
		mission.introCam1="A man needs help";
		mission.introCam2="Use your copter to save her";
		mission.introCam3="Becareful, the weather is bad";
		
		mission.opt1=0;
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== TRAINING : FOLLOW CAR
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=3;
		
		// Type 8 has no branch in EndMission.FIN, so finishing there goes straight to WinMission;
		// missions 12 and 18 share this type.
		mission.Type=8;//Follow Car
		
		mission.HasSB=false;
		mission.TypeSB=0;//No Sandbox
		
		// Distance thresholds: with a lower-is-better check like FollowCar.missionOK, a maximum of
		// 50 or less earns 3 stars, 55 earns 2 and anything above 65 earns 1.
		mission.star3=50.0f;
		mission.star2=65.0f;
		mission.starmsg="Max Distance";
		mission.starunite="m";
		
		mission.line1="Escort The President";
		mission.line2="Follow the Car";
		mission.introCam1="Try to follow the car !";
		mission.introCam2="Don't get outrun";
		mission.introCam3="Go !";
		
		mission.opt1=50.0f; //Distance failed
		mission.opt2=65.0f; //Distance failed
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== TRAINING : PARCOURS
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=4;//No Help
		
		// Type 5 also has no EndMission.FIN branch; mission 19 uses it with the same settings
		// apart from star2 and the title.
		mission.Type=5;//.ParcoursDynamicRun;
		
		mission.HasSB=false;
		mission.TypeSB=0;
		
		// Only star2 is assigned for this entry; star3 keeps the OneMission default.
		mission.star2=25.0f;
		mission.starmsg="Time";
		mission.starunite="sec";

		mission.opt1=0;
		
		mission.line1="Checkpoint Course";
		mission.line2="Finish the course";
		mission.introCam1="Go through the checkpoints";
		mission.introCam2="as fast as possible";
		mission.introCam3="Don't touch the rings !";		
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== CANADAIR
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=5;//No Help
		
		// Type 35 maps to CanadairMain.MissionOK in EndMission.FIN; mission 14 reuses it with the
		// same star settings.
		mission.Type=35;//Canadair
		
		mission.HasSB=true;
		mission.TypeSB=0;
		
		mission.star3=2.0f;
		mission.star2=1.0f;
		mission.starmsg="Stars collected";
		mission.starunite=string.Empty;
		mission.starsigne2="=";
		mission.starsigne3="=";
		
		mission.line1="Fire in the forest";
		mission.line2="Extinguish the fire";
		mission.introCam1="Get some water";
		mission.introCam2="And extinguish the fire";
		mission.introCam3="Good luck !";
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== POLICE CHASE 1
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=6;//No Help
		
		// Type 41 is shared by missions 6, 7 and 15 and has no EndMission.FIN branch; they differ
		// here in star times and texts, with identical opt values.
		mission.Type=41;//PoliceChase
		
		mission.HasSB=false;
		mission.TypeSB=0;//No Sandbox
		
		// Time thresholds in seconds with "<=" sign texts; star3 is the tighter of the two limits.
		mission.star3=50.0f;
		mission.star2=75.0f;
		mission.starsigne3="<=";
		mission.starsigne2="<=";

		mission.starmsg="Time";
		mission.starunite="sec";
		
		mission.opt1=0;
		mission.opt2=2;
		mission.opt3=1;
		
		mission.line1="Police chase";
		mission.line2="Chase the robber";
		mission.introCam1="Don't let the gangster escape";
		mission.introCam2="Help the police car catch the robber";
		mission.introCam3="Keep a short distance";
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== RADAR
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=7;//No Help
		
		mission.Type=41;//Radar
		
		mission.HasSB=false;
		mission.TypeSB=0;//No Sandbox
		
		// Looser time limits than mission 6, under the same type and options.
		mission.star3=120.0f;
		mission.star2=140.0f;
		mission.starsigne3="<=";
		mission.starsigne2="<=";

		mission.starmsg="Time";
		mission.starunite="sec";
		
		mission.opt1=0;
		mission.opt2=2;
		mission.opt3=1;
		
		mission.line1="Radar Find";
		mission.line2="Radar Find";
		mission.introCam1="Find the robber using a radar";
		mission.introCam2="As fast as possible";
		mission.introCam3="Good Luck!";
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== COW
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=8;//No Help
		
		// Type 39 maps to DockerBoat.MissionOK in EndMission.FIN, where it is labelled Shuttle;
		// missions 13 and 20 use it too.
		mission.Type=39;//.Navette;

		mission.HasSB=false;
		mission.TypeSB=0;
		
		mission.star3=2.0f;
		mission.star2=1.0f;
		mission.starmsg="Stars collected";
		mission.starunite=string.Empty;
		mission.starsigne2="=";
		mission.starsigne3="=";
		
		mission.line1="Calamity Cattle";
		mission.line2="Help the villagers rescue the lost cow";
		mission.introCam1="Find the lost cow";
		mission.introCam2="And carry to a safe place";
		mission.introCam3="Good Luck";
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== RESCUE LEVEL 2 : Tempest
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=9;//No Help
		
		// Type 38 maps to TempestMain.MissionOK in EndMission.FIN.
		mission.Type=38; //TEMPETE;

		mission.HasSB=false;
		mission.TypeSB=0;
		
		mission.star3=2.0f;
		mission.star2=1.0f;
		mission.starmsg="Stars collected";
		mission.starunite=string.Empty;
		mission.starsigne2="=";
		mission.starsigne3="=";
		
		mission.line1="Tempest Hill";
		mission.line2="Get back the oxygen bottles";
		mission.introCam1="Get the empty oxygen cylinders";
		mission.introCam2="At the top of the hill";
		mission.introCam3="Becareful, the weather is bad";
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== SNIPER CHASE
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=10;//No Help
		
		// Type 40 has no EndMission.FIN branch; mission 17 shares it, with the same opt values and
		// sign texts but shorter star times.
		mission.Type=40; //.RatricePolice

		mission.HasSB=true;
		mission.TypeSB=0;
		
		mission.star3=90.0f;
		mission.star2=125.0f;
		mission.starsigne3="<=";
		mission.starsigne2="<=";
		mission.starmsg="Time";
		mission.starunite="sec";
		
		mission.opt1=0;
		// opt2 is 3 here and in mission 17, against 2 for the type 41 missions.
		mission.opt2=3;
		mission.opt3=1;
		
		mission.line1="Hijacked Tank";
		mission.line2="Stop the Robber";
		mission.introCam1="Don't let the Tank escape";
		mission.introCam2="Use rockets to stop it";
		mission.introCam3="Good Luck !";
		
		Config.AllMissions.Add(mission);

		//==========================================
		//=========== TRAINING : BOAT LANDING
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=11;
		
		// Type 36 maps to NavireMain.MissionOK in EndMission.FIN.
		mission.Type=36; //.Navire

		mission.HasSB=false;
		mission.TypeSB=0;
		
		// Only star2 is assigned; star3 and the sign texts keep OneMission's defaults.
		mission.star2=40.0f;

		mission.starmsg="Time";
		mission.starunite="sec";
		
		mission.opt1=0;
		
		mission.line1="Boat Landing";
		mission.line2="Landing on the boat";
		mission.introCam1="Intercept the boat";
		mission.introCam2="And land on it";
		mission.introCam3="Landing Backwards = 3 stars";
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== TRAINING : FOLLOW CAR 2
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=12;
		
		mission.Type=8;//Follow Car
		
		mission.HasSB=false;
		mission.TypeSB=0;//No Sandbox
		
		// Tighter than mission 3: 40 or less for 3 stars and 55 for 2, with opt1 and opt2 lowered
		// to match.
		mission.star3=40.0f;
		mission.star2=55.0f;
		mission.starmsg="Max Distance";
		mission.starunite="m";
		
		mission.line1="Protect The VIP";
		mission.line2="Follow the Car";
		mission.introCam1="Try to follow the car !";
		mission.introCam2="Don't get outrun";
		mission.introCam3="Go !";
		
		mission.opt1=40.0f; //Distance failed
		mission.opt2=55.0f; //Distance failed
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== DOCKER
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=13;//No Help
		
		mission.Type=39;//.Navette;
		
		mission.HasSB=true;
		mission.TypeSB=0;
		
		// Unlike the other star-count entries, this one sets only star2, leaving star3 at its
		// OneMission default while still writing both sign texts.
		mission.star2=1.0f;
		mission.starmsg="Stars collected";
		mission.starunite=string.Empty;
		mission.starsigne2="=";
		mission.starsigne3="=";
		
		mission.line1="Cargo Drop";
		mission.line2="Unload all the containers";
		mission.introCam1="Grab all the containers";
		mission.introCam2="And drop them on the platform";
		mission.introCam3="In the correct side up";
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== CANADAIR ACCIDENT
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=14;//No Help
		
		// Same type and star settings as mission 5; only the texts differ.
		mission.Type=35;//Canadair
		
		mission.HasSB=true;
		mission.TypeSB=0;
		
		mission.star3=2.0f;
		mission.star2=1.0f;
		mission.starmsg="Stars collected";
		mission.starunite=string.Empty;
		mission.starsigne2="=";
		mission.starsigne3="=";
		
		mission.line1="Car Accident";
		mission.line2="Extinguish the fire";
		mission.introCam1="There is a car accident";
		mission.introCam2="Get some water";
		mission.introCam3="And extinguish the fire";
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== SEARCH RADAR
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=15;//No Help
		
		mission.Type=41;//Radar
		
		mission.HasSB=false;
		mission.TypeSB=0;//No Sandbox
		
		mission.star3=125.0f;
		mission.star2=150.0f;
		mission.starsigne3="<=";
		mission.starsigne2="<=";

		mission.starmsg="Time";
		mission.starunite="sec";
		
		mission.opt1=0;
		mission.opt2=2;
		mission.opt3=1;
		
		mission.line1="Spotlight Find";
		// line2 is left empty here, unlike every other entry in the catalogue.
		mission.line2=string.Empty;
		mission.introCam1="Find the hijacked car";
		mission.introCam2="Using a Spotlight";
		mission.introCam3="Good Luck!";
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== RESCUE LEVEL 3
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=16;//No Help
		
		mission.Type=34;//rescue
		
		mission.HasSB=true;
		mission.TypeSB=0;//No Sandbox
		
		mission.star3=2.0f;
		mission.star2=1.0f;
		mission.starmsg="Stars collected";
		mission.starunite=string.Empty;
		mission.starsigne2="=";
		mission.starsigne3="=";
		mission.line1="Rescue Mission";
		mission.line2="Winching up into a helicopter";
		mission.introCam1="A women needs help";
		mission.introCam2="Use your copter to save her";
		mission.introCam3="Try to get stars !";

		mission.opt1=1;
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== PITBULL
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=17;//No Help
		
		mission.Type=40; //.RatricePolice

		mission.HasSB=true;
		mission.TypeSB=0;
		
		mission.star3=50.0f;
		mission.star2=75.0f;
		mission.starsigne3="<=";
		mission.starsigne2="<=";
		mission.starmsg="Time";
		mission.starunite="sec";
		
		mission.opt1=0;
		mission.opt2=3;
		mission.opt3=1;
		
		mission.line1="Grand Theft Army";
		mission.line2="Stop the Robber";
		mission.introCam1="Don't let the tank escape";
		mission.introCam2="Use rockets to stop it";
		mission.introCam3="Good Luck !";
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== FOLLOW COPTER
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=18;//No Help
		
		mission.Type=8;//Follow Car
		
		mission.HasSB=false;
		mission.TypeSB=0;//No Sandbox
		
		// Star limits of 40 and 50 pair with opt1 and opt2 of 20 and 35, which, unlike in missions
		// 3 and 12, do not equal the star limits.
		mission.star3=40.0f;
		mission.star2=50.0f;
		mission.starmsg="Max Distance";
		mission.starunite="m";
		
		mission.line1="Copter Chase";
		mission.line2="Follow the Police Copter";
		mission.introCam1="Training to keep up with helicopter";
		mission.introCam2="during police chases !";
		mission.introCam3="Don't get outrun";
		
		mission.opt1=20.0f; //Distance Min
		mission.opt2=35.0f; //Distance Max
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== PARCOURS 3D EXPERT
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=19;//No Help
		
		mission.Type=5;//.ParcoursDynamicRun;
		
		mission.HasSB=false;
		mission.TypeSB=0;
		
		// Allows 30 seconds for star2, against 25 in mission 4.
		mission.star2=30.0f;
		mission.starmsg="Time";
		mission.starunite="sec";
		
		mission.opt1=0; 
		
		mission.line1="Flight Examination";
		mission.line2="Finish the course";
		mission.introCam1="Go through the checkpoints";
		mission.introCam2="as fast as possible";
		mission.introCam3="Don't touch the rings !";		
		
		Config.AllMissions.Add(mission);
		
		//==========================================
		//=========== COW2
		//==========================================
		mission=new OneMission();
		
		//HELP
		mission.Id=20;//No Help
		
		// Identical to mission 8 except for line1.
		mission.Type=39;//.Navette;
		
		mission.HasSB=false;
		mission.TypeSB=0;
		
		mission.star3=2.0f;
		mission.star2=1.0f;
		mission.starmsg="Stars collected";
		mission.starunite=string.Empty;
		mission.starsigne2="=";
		mission.starsigne3="=";
		
		mission.line1="When Cows Fly";
		mission.line2="Help the villagers rescue the lost cow";
		mission.introCam1="Find the lost cow";
		mission.introCam2="And carry to a safe place";
		mission.introCam3="Good Luck";
		
		// This Add closes the catalogue at twenty entries; a mission appended after it needs Id 21
		// to keep each index equal to its Id minus one.
		Config.AllMissions.Add(mission);
	}
}
