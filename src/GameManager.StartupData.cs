/*
 * Fills the GameManager's in-memory cricket data and loads saved player state from PlayerPrefs
 * when setGameData runs. A first-run check grants starting coins and bat unlocks. UseZenravelCode
 * then picks one of two fixed data sets: eight teams in two groups of four, or ten teams in two
 * groups of five, each with roster, batting hand, bowling hand, bowling style, rate and average
 * strings keyed by team name, plus grounds and per-team fixtures. In the editor, ResetDataBase
 * wipes PlayerPrefs and writes defaults. Last, the group table, tournament progress, touch area,
 * settings, coins and bat flags are read back into fields, so the reset must come before those
 * reads.
 */
using UnityEngine;

public partial class GameManager : MonoBehaviour {
    /// <summary>
    /// The steps run in a fixed order: first-run grant, per-call defaults, data-set fill, optional
    /// editor reset, then reads from PlayerPrefs. Nothing here clears TEAMS, Team, Group_A or the
    /// other tables before adding, so they hold exactly these entries only if they start empty.
    /// </summary>
    public void setGameData() {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install enters this block.
        // Writing FirstTime = 1 at its end makes later calls skip it.
        if (PlayerPrefs.GetInt("FirstTime") == 0) {
            PlayerPrefs.SetString("WeeklyTournamentNo", "1");
            // The grant adds to any stored total rather than replacing it. With 200 already
            // stored, TotalCoinsEarned becomes 1700.
            int totalCoins = PlayerPrefs.GetInt("TotalCoinsEarned");
            PlayerPrefs.SetInt("TotalCoinsEarned", totalCoins + 1500);

            // Total_level is set only in memory here. Of the unlock state, only the three bat
            // flags below are persisted, as the strings "true" and "false", and that is the form
            // read back into Bat0 to Bat2 at the end.
            Total_level = 1;
            PlayerPrefs.SetString("Bat0", "true");
            PlayerPrefs.SetString("Bat1", "false");
            PlayerPrefs.SetString("Bat2", "false");
            PlayerPrefs.SetInt("FirstTime", 1);
            // The three coin-added counters start at 0 on first run.
            PlayerPrefs.SetInt("QCoinsAdded", 0);
            PlayerPrefs.SetInt("TCoinsAdded", 0);
            PlayerPrefs.SetInt("HCoinsAdded", 0);
        }
        // These defaults run on every call, not only on first run, so the bowler index, batsman
        // index and opener flag are reset each time setGameData is called.
        BowlerIndex = 0;
        Debug.LogError(SharedInstance.BowlerIndex);
        BatsManIndex = 2;
        selectOpener = true;
        // The three-argument Color constructor takes components from 0 to 1 and sets alpha to 1.
        myBlueColor = new Color(0.42f, 0.9058f, 0.9176f);
        myOrangeColor = new Color(0.96f, 0.51f, 0.149f);
        myYellowColor = new Color(0.85882354f, 0.7294118f, 0.2f);
        myGrayColor = new Color(0.5294118f, 0.53333336f, 0.56078434f);

        // Both data sets fill the same collections under different team names, so code reading
        // them needs keys taken from TEAMS rather than fixed names.
        if (UseZenravelCode) {
            // TEAMS holds the eight names in this order. The same strings are the keys of every
            // keyed table filled below, so renaming a team means renaming it in all of them.
            TEAMS.Add("GUJARAT LIONS");
            TEAMS.Add("PUNE TEAM");
            TEAMS.Add("DELHI TEAM");
            TEAMS.Add("PANJAB XI TEAM");
            TEAMS.Add("KOLKATA RIDERS");
            TEAMS.Add("MUMBAI TEAM");
            TEAMS.Add("BANGALORE TEAM");
            TEAMS.Add("HYDERABAD TEAM");

            // Each roster is one string of eleven '#'-separated names, with the captain marked
            // "(c)". Splitting on '#' gives the player at each slot.
            Team.Add("GUJARAT LIONS", "S Raina (c)#R Jadeja#B McCullum#J Faulkner#D Bravo#A Finch#D Smith#D Karthik#D Kulkarni#P Kumar#M Patel");
            Team.Add("PUNE TEAM", "M Doni (c)#B Apajith#R Ashmin#R Bhasia#F Plemis#D Chamar#J Singha#I Paney#T Perena#S Bomand#A Bens");
            Team.Add("DELHI TEAM", "J Dunine (c)#K Ahmend#C Bratmaite#Qde Kolck#I Tashir#P Nedi#C Miliand#M Shwami#C Morhis#K Nayeer#R Panth");
            Team.Add("PANJAB XI TEAM", "D Millen (c)#S Mass#K Abolt#A Singha#A Japer#F Beardien#KC Calipaa#R Dawan#M Jonsum#G Makwel#A Paten");
            Team.Add("KOLKATA RIDERS", "G Gamhir (c)#J Hasings#J Holner#K Yadon#M Shanma#C Mundro#P Chamla#S Jacksum#C Lyman#M Morvel#Y Patan");
            Team.Add("MUMBAI TEAM", "R Shama (c)#J Bhumra#U Chan#M MClegam#H Pvanda#A Rayubu#L Simoms#T Soyute#C Anderbon#L Malinda#K Polarg");
            Team.Add("BANGALORE TEAM", "V Kohni (c)#A Nekim#Y Chamal#T Heaid#K Jadavo#M Singha#H Patvel#V Tolkas#D Waige#V Aearom#AB d Viliems");
            Team.Add("HYDERABAD TEAM", "S Dhaone (c)#T Baults#M Henriges#S Kaum#N Ojaha#L Raul#D Watner#Y Singha#A Redi#A Nehma#K Wiliamsum");

            // The first four TEAMS entries form Group_A and the last four form Group_B.
            Group_A.Add("GUJARAT LIONS");
            Group_A.Add("PUNE TEAM");
            Group_A.Add("DELHI TEAM");
            Group_A.Add("PANJAB XI TEAM");


            Group_B.Add("KOLKATA RIDERS");
            Group_B.Add("MUMBAI TEAM");
            Group_B.Add("BANGALORE TEAM");
            Group_B.Add("HYDERABAD TEAM");

            // Batting hand per roster slot, as "LH" or "RH", with eleven entries per team.
            BatsMan_Type.Add("GUJARAT LIONS", "LH#LH#RH#RH#RH#RH#RH#RH#RH#RH#RH");
            BatsMan_Type.Add("PUNE TEAM", "RH#RH#RH#RH#RH#RH#RH#RH#RH#RH#RH");
            BatsMan_Type.Add("DELHI TEAM", "LH#RH#RH#LH#RH#LH#LH#RH#RH#RH#LH");
            BatsMan_Type.Add("PANJAB XI TEAM", "LH#LH#RH#RH#RH#RH#RH#RH#LH#RH#LH");
            BatsMan_Type.Add("KOLKATA RIDERS", "LH#RH#RH#LH#LH#LH#LH#RH#RH#RH#RH");
            BatsMan_Type.Add("MUMBAI TEAM", "RH#RH#RH#LH#RH#RH#RH#RH#LH#RH#RH");
            BatsMan_Type.Add("BANGALORE TEAM", "RH#RH#RH#LH#RH#RH#RH#RH#RH#RH#RH");
            BatsMan_Type.Add("HYDERABAD TEAM", "LH#RH#RH#RH#RH#RH#LH#LH#RH#RH#RH");

            // Every team in this branch carries the identical eleven-value string here, and the
            // same string is used again for Bowler_Average. Each value keeps a trailing 'f' inside
            // the text.
            Run_Rate.Add("GUJARAT LIONS", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("PUNE TEAM", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("DELHI TEAM", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("PANJAB XI TEAM", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("KOLKATA RIDERS", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("MUMBAI TEAM", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("BANGALORE TEAM", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("HYDERABAD TEAM", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");

            // Bowling hand per slot is written as "Right-Hand" or "Left-Hand", unlike the
            // "RH"/"LH" form of BatsMan_Type.
            Bowler_Type.Add("GUJARAT LIONS", "Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
            Bowler_Type.Add("PUNE TEAM", "Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
            Bowler_Type.Add("DELHI TEAM", "Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
            Bowler_Type.Add("PANJAB XI TEAM", "Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand");
            Bowler_Type.Add("KOLKATA RIDERS", "Left-Hand#Right-Hand#Right-Hand#Left-Hand#Left-Hand#Left-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
            Bowler_Type.Add("MUMBAI TEAM", "Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand");
            Bowler_Type.Add("BANGALORE TEAM", "Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
            Bowler_Type.Add("HYDERABAD TEAM", "Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand");

            // Bowling style per slot. This branch uses only "Spin", "Medium Fast" and "Fast".
            Bowler_Bowling_Type.Add("GUJARAT LIONS", "Spin#Spin#Medium Fast#Medium Fast#Medium Fast#Spin#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast");
            Bowler_Bowling_Type.Add("PUNE TEAM", "Medium Fast#Spin#Spin#Medium Fast#Spin#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast");
            Bowler_Bowling_Type.Add("DELHI TEAM", "Spin#Medium Fast#Medium Fast#Medium Fast#Spin#Spin#Medium Fast#Medium Fast#Medium Fast#Spin#Medium Fast");
            Bowler_Bowling_Type.Add("PANJAB XI TEAM", "Spin#Spin#Medium Fast#Medium Fast#Spin#Medium Fast#Spin#Medium Fast#Fast#Spin#Spin");
            Bowler_Bowling_Type.Add("KOLKATA RIDERS", "Spin#Medium Fast#Medium Fast#Spin#Spin#Medium Fast#Spin#Medium Fast#Spin#Fast#Spin");
            Bowler_Bowling_Type.Add("MUMBAI TEAM", "Spin#Medium Fast#Spin#Medium Fast#Medium Fast#Spin#Medium Fast#Medium Fast#Medium Fast#Fast#Medium Fast");
            Bowler_Bowling_Type.Add("BANGALORE TEAM", "Medium Fast#Medium Fast#Spin#Spin#Spin#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Fast#Spin");
            Bowler_Bowling_Type.Add("HYDERABAD TEAM", "Spin#Medium Fast#Medium Fast#Medium Fast#Spin#Medium Fast#Spin#Spin#Medium Fast#Medium Fast#Spin");

            Bowler_Average.Add("GUJARAT LIONS", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("PUNE TEAM", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("DELHI TEAM", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("PANJAB XI TEAM", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("KOLKATA RIDERS", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("MUMBAI TEAM", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("BANGALORE TEAM", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("HYDERABAD TEAM", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");

            // GroundIndex is forced back to 0 on every call in both branches, so a stored ground
            // choice does not survive another run of this method.
            PlayerPrefs.SetInt("GroundIndex", 0);

            // GROUND and GROUNDTODISPLAY each get three entries. GROUND holds the names used
            // inside the Matches strings, while GROUNDTODISPLAY holds different text.
            GROUND.Add("BRIT OVAL");
            GROUND.Add("EDGBASTON");
            GROUND.Add("SWALEC");

            GROUNDTODISPLAY.Add("Feroz Shah Kotla, Delhi");
            GROUNDTODISPLAY.Add("Rajkot, Gujarat");
            GROUNDTODISPLAY.Add("Mohali, Chandigarh");

            // Each fixture string has six '#'-separated fields: the three other teams of the same
            // group, then three names taken from GROUND. For example, GUJARAT LIONS lists the
            // remaining Group_A teams DELHI TEAM, PANJAB XI TEAM and PUNE TEAM, followed by
            // SWALEC, BRIT OVAL and EDGBASTON.
            Matches.Add("GUJARAT LIONS", "DELHI TEAM#PANJAB XI TEAM#PUNE TEAM#SWALEC#BRIT OVAL#EDGBASTON");
            Matches.Add("PUNE TEAM", "PANJAB XI TEAM#DELHI TEAM#GUJARAT LIONS#BRIT OVAL#EDGBASTON#EDGBASTON");
            Matches.Add("DELHI TEAM", "GUJARAT LIONS#PUNE TEAM#PANJAB XI TEAM#SWALEC#EDGBASTON#SWALEC");
            Matches.Add("PANJAB XI TEAM", "PUNE TEAM#GUJARAT LIONS#DELHI TEAM#BRIT OVAL#BRIT OVAL#SWALEC");
            Matches.Add("KOLKATA RIDERS", "MUMBAI TEAM#BANGALORE TEAM#HYDERABAD TEAM#EDGBASTON#EDGBASTON#BRIT OVAL");
            Matches.Add("MUMBAI TEAM", "KOLKATA RIDERS#HYDERABAD TEAM#BANGALORE TEAM#EDGBASTON#BRIT OVAL#SWALEC");
            Matches.Add("BANGALORE TEAM", "HYDERABAD TEAM#KOLKATA RIDERS#MUMBAI TEAM#SWALEC#EDGBASTON#SWALEC");
            Matches.Add("HYDERABAD TEAM", "BANGALORE TEAM#MUMBAI TEAM#KOLKATA RIDERS#SWALEC#BRIT OVAL#BRIT OVAL");
        }
        else {
            // The second data set has ten teams, split five and five.
            TEAMS.Add("INDIA");
            TEAMS.Add("PAKISTAN");
            TEAMS.Add("AUSTRALIA");
            TEAMS.Add("NEW ZEALAND");
            TEAMS.Add("ZIMBABWE");
            TEAMS.Add("SRI LANKA");
            TEAMS.Add("SOUTH AFRICA");
            TEAMS.Add("WEST INDIES");
            TEAMS.Add("ENGLAND");
            TEAMS.Add("BANGLADESH");

            // Rosters follow the same eleven-slot '#' format. Here the wicket-keeper is also
            // marked "(WK)", so one name can carry both markers.
            Team.Add("INDIA", "MS Doni (WK)(c)#S Dawan#R Shama#V Kohni#A Rane#Y Sing#S Raima#R Jadeda#H Pandaya#M Shami#H Sing");
            Team.Add("PAKISTAN", "S Aaflidi (c)#S Aaymad (WK)#K Mansoor#S Malaik#U Akaval#M Shami#M Hapeej#I Wajim#A Aleen#S Kan#W Riyag");
            Team.Add("AUSTRALIA", "S Smidh (c)#P Nemil(WK)#A Angar#J Hosdings#U Khaja#G Maxnel#A Taiy#A Finkch#M Marnsh#D Walner#S Watsom");
            Team.Add("NEW ZEALAND", "K Wilamson (c)#L Rontchi#T Bowlt#N McKalam#C Mundro#R Tellar#C Andersome#M McCleangam#A Minme#H Nikols#M Santmer");
            Team.Add("ZIMBABWE", "H Masakaja (c)#S Willims#T Chataran#W Masakaja#T Panyangala#P Mur#R Mutunambani(WK)#E Chigunmbhara#S Ranza#T Chesoro#D Tiripando");
            Team.Add("SRI LANKA", "L Maninga (c)#N Dicknella(WK)#A Matheos#D Chandival#T Dilsham#S Jaisurvya#M Siriwarhana#D Shamaka#K Chanmara#T Perala#S Senanaikhe");
            Team.Add("SOUTH AFRICA", "F Du Plensis (c)#Q De Ko(WK)#J Paul Duminee#D Millan#A Fangiso#D Wise#K Abortt#F Behardim#AB De Villiams#I Tahin#D Sten");
            Team.Add("WEST INDIES", "D Shyamin (c)#D Rambin(WK)#D Bavo#S Badrig#S Bain#A Flitchar#C Gaile#J Honder#A Russen#M Samuvels#J Tellar");
            Team.Add("ENGLAND", "E Mogan (c)#J Butlern(WK)#S Billins#L Doson#A Hawls#A Rashig#J Royet#R Toplet#D Weilaye#C Jorban#B Strokes");
            Team.Add("BANGLADESH", "M Motaga (c)#A Haider#M Raeem(WK)#A Sunmy#S Saykar#T Aymed#T Ikban#S Rayman#N Hosen#M Rayman#S Al Hasam");

            // Group_B is filled before Group_A here, which does not change either list. SRI LANKA
            // through BANGLADESH form Group_B, and the first five TEAMS entries form Group_A.
            Group_B.Add("SRI LANKA");
            Group_B.Add("SOUTH AFRICA");
            Group_B.Add("WEST INDIES");
            Group_B.Add("ENGLAND");
            Group_B.Add("BANGLADESH");

            Group_A.Add("INDIA");
            Group_A.Add("PAKISTAN");
            Group_A.Add("AUSTRALIA");
            Group_A.Add("NEW ZEALAND");
            Group_A.Add("ZIMBABWE");

            BatsMan_Type.Add("INDIA", "RH#LH#RH#RH#RH#LH#LH#LH#RH#RH#RH");
            BatsMan_Type.Add("PAKISTAN", "RH#RH#RH#RH#RH#RH#RH#LH#RH#LH#RH");
            BatsMan_Type.Add("AUSTRALIA", "RH#RH#LH#RH#LH#RH#RH#RH#RH#LH#RH");
            BatsMan_Type.Add("NEW ZEALAND", "RH#RH#RH#RH#LH#RH#LH#LH#RH#LH#LH");
            BatsMan_Type.Add("ZIMBABWE", "RH#LH#RH#LH#RH#RH#RH#RH#RH#LH#RH");
            BatsMan_Type.Add("SRI LANKA", "RH#LH#RH#RH#RH#LH#LH#RH#RH#LH#RH");
            BatsMan_Type.Add("SOUTH AFRICA", "RH#LH#LH#LH#RH#RH#RH#RH#RH#RH#RH");
            BatsMan_Type.Add("WEST INDIES", "RH#RH#RH#RH#LH#RH#LH#RH#RH#RH#RH");
            BatsMan_Type.Add("ENGLAND", "LH#RH#RH#RH#RH#RH#RH#RH#LH#RH#LH");
            BatsMan_Type.Add("BANGLADESH", "RH#RH#RH#LH#LH#LH#LH#RH#RH#LH#LH");

            Run_Rate.Add("INDIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("PAKISTAN", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("AUSTRALIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("NEW ZEALAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("ZIMBABWE", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("SRI LANKA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("SOUTH AFRICA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("WEST INDIES", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("ENGLAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Run_Rate.Add("BANGLADESH", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");

            Bowler_Type.Add("INDIA", "Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand");
            Bowler_Type.Add("PAKISTAN", "Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand");
            Bowler_Type.Add("AUSTRALIA", "Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand");
            Bowler_Type.Add("NEW ZEALAND", "Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand");
            Bowler_Type.Add("ZIMBABWE", "Right-Hand#Left-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand");
            Bowler_Type.Add("SRI LANKA", "Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
            Bowler_Type.Add("SOUTH AFRICA", "Right-Hand#Right-Hand#Left-Hand#Left-Hand#Left-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
            Bowler_Type.Add("WEST INDIES", "Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
            Bowler_Type.Add("ENGLAND", "Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Left-Hand#Right-Hand#Right-Hand");
            Bowler_Type.Add("BANGLADESH", "Right-Hand#Left-Hand#Left-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand#Left-Hand#Right-Hand#Left-Hand#Left-Hand");

            // This branch also uses a plain "Medium" style alongside "Spin", "Medium Fast" and
            // "Fast", so the set of style strings differs between the two branches.
            Bowler_Bowling_Type.Add("INDIA", "Spin#Spin#Spin#Medium Fast#Medium Fast#Spin#Spin#Spin#Medium Fast#Medium Fast#Spin");
            Bowler_Bowling_Type.Add("PAKISTAN", "Spin#Medium#Spin#Spin#Medium#Fast#Spin#Spin#Medium Fast#Spin#Medium Fast");
            Bowler_Bowling_Type.Add("AUSTRALIA", "Spin#Medium#Spin#Medium Fast#Medium Fast#Spin#Medium Fast#Medium Fast#Medium Fast#Spin#Medium Fast");
            Bowler_Bowling_Type.Add("NEW ZEALAND", "Spin#Medium#Medium Fast#Spin#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Fast#Spin#Spin");
            Bowler_Bowling_Type.Add("ZIMBABWE", "Medium Fast#Spin#Medium Fast#Spin#Medium Fast#Spin#Medium#Medium Fast#Spin#Medium Fast#Medium Fast");
            Bowler_Bowling_Type.Add("SRI LANKA", "Fast#Medium#Medium Fast#Spin#Spin#Spin#Spin#Medium Fast#Medium Fast#Medium Fast#Spin");
            Bowler_Bowling_Type.Add("SOUTH AFRICA", "Spin#Medium#Spin#Spin#Spin#Medium Fast#Spin#Medium Fast#Medium Fast#Spin#Fast");
            Bowler_Bowling_Type.Add("WEST INDIES", "Medium Fast#Medium#Medium Fast#Spin#Spin#Medium Fast#Spin#Medium Fast#Fast#Spin#Medium Fast");
            Bowler_Bowling_Type.Add("ENGLAND", "Medium Fast#Medium#Medium#Spin#Spin#Spin#Medium#Medium Fast#Medium Fast#Medium Fast#Medium Fast");
            Bowler_Bowling_Type.Add("BANGLADESH", "Medium Fast#Medium Fast#Medium#Spin#Medium Fast#Medium Fast#Medium#Spin#Spin#Medium Fast#Spin");

            Bowler_Average.Add("INDIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("PAKISTAN", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("AUSTRALIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("NEW ZEALAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("ZIMBABWE", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("SRI LANKA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("SOUTH AFRICA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("WEST INDIES", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("ENGLAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
            Bowler_Average.Add("BANGLADESH", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");

            // Ground setup here is the same as in the other branch, including the reset of
            // GroundIndex to 0.
            PlayerPrefs.SetInt("GroundIndex", 0);

            GROUND.Add("BRIT OVAL");
            GROUND.Add("EDGBASTON");
            GROUND.Add("SWALEC");

            GROUNDTODISPLAY.Add("Feroz Shah Kotla, Delhi");
            GROUNDTODISPLAY.Add("Rajkot, Gujarat");
            GROUNDTODISPLAY.Add("Mohali, Chandigarh");

            // Fixtures again list three same-group opponents, each followed here by BRIT OVAL
            // three times, so only the first GROUND entry appears in this data set's fixtures.
            // With five teams per group, each team meets three of its four group rivals; INDIA,
            // for example, has no AUSTRALIA fixture.
            Matches.Add("INDIA", "NEW ZEALAND#ZIMBABWE#PAKISTAN#BRIT OVAL#BRIT OVAL#BRIT OVAL");
            Matches.Add("PAKISTAN", "ZIMBABWE#AUSTRALIA#INDIA#BRIT OVAL#BRIT OVAL#BRIT OVAL");
            Matches.Add("AUSTRALIA", "NEW ZEALAND#PAKISTAN#ZIMBABWE#BRIT OVAL#BRIT OVAL#BRIT OVAL");
            Matches.Add("NEW ZEALAND", "INDIA#AUSTRALIA#PAKISTAN#BRIT OVAL#BRIT OVAL#BRIT OVAL");
            Matches.Add("ZIMBABWE", "PAKISTAN#AUSTRALIA#INDIA#BRIT OVAL#BRIT OVAL#BRIT OVAL");
            Matches.Add("SRI LANKA", "BANGLADESH#ENGLAND#WEST INDIES#BRIT OVAL#BRIT OVAL#BRIT OVAL");
            Matches.Add("SOUTH AFRICA", "WEST INDIES#ENGLAND#BANGLADESH#BRIT OVAL#BRIT OVAL#BRIT OVAL");
            Matches.Add("WEST INDIES", "ENGLAND#SOUTH AFRICA#SRI LANKA#BRIT OVAL#BRIT OVAL#BRIT OVAL");
            Matches.Add("ENGLAND", "WEST INDIES#SOUTH AFRICA#BANGLADESH#BRIT OVAL#BRIT OVAL#BRIT OVAL");
            Matches.Add("BANGLADESH", "SRI LANKA#SOUTH AFRICA#WEST INDIES#BRIT OVAL#BRIT OVAL#BRIT OVAL");
        }

        // Runs only inside the Unity editor and only when ResetDataBase is set. Because it comes
        // after the first-run block, DeleteAll also removes the FirstTime flag, the 1500-coin
        // grant and the GroundIndex written above, and the defaults below are what the reads at
        // the end of this method see.
        if (ResetDataBase && Application.isEditor) {
            PlayerPrefs.DeleteAll();
            // The six power-up counts restart at 0.
            PlayerPrefs.SetInt("SPRING BAT", 0);
            PlayerPrefs.SetInt("VAMPIRE BATSMAN", 0);
            PlayerPrefs.SetInt("BAT MAD UMPIRE", 0);

            PlayerPrefs.SetInt("FIRE BALL", 0);
            PlayerPrefs.SetInt("SPEED BALL", 0);
            PlayerPrefs.SetInt("BALL MAD UMPIRE", 0);

            // Tournament progress restarts at team 0, round 0 and no wins. isPlayerInGroupA is not
            // written, so after DeleteAll it reads as 0, which the read further down turns into
            // true.
            PlayerPrefs.SetInt("TournamentplayerTeamIndex", 0);
            PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
            PlayerPrefs.SetInt("playerTournamentRoundIndex", 0);
            PlayerPrefs.SetInt("playerTournamentWinCount", 0);

            // Every achievement key named in AchievementIcons is written as 0.
            for (int i = 0; i < AchievementIcons.Length; i++) {
                PlayerPrefs.SetInt(AchievementIcons[i], 0);
            }
            // Each of these four loops runs once, setting only the key at index 0 of its array to
            // 1.
            for (int i = 0; i < 1; i++) {
                PlayerPrefs.SetInt(Subchallenge_1_ChallengeNo[i], 1);
            }
            for (int i = 0; i < 1; i++) {
                PlayerPrefs.SetInt(Subchallenge_2_ChallengeNo[i], 1);
            }
            for (int i = 0; i < 1; i++) {
                PlayerPrefs.SetInt(Subchallenge_3_ChallengeNo[i], 1);
            }
            for (int i = 0; i < 1; i++) {
                PlayerPrefs.SetInt(Subchallenge_4_ChallengeNo[i], 1);
            }

            // TotalCoinsEarned returns to 0. Because FirstTime is set to 0 below, the next call
            // takes the first-run path again and adds 1500 to it.
            PlayerPrefs.SetInt("TotalCoinsEarned", 0);

            // The group table is reset and then saved, before getGroupTableData reads it back
            // after this block.
            ResetGroupsPointTable();
            saveGroupTable();

            // Tutorial flags and old-match counters return to 0.
            PlayerPrefs.SetInt("showBowlingTutorial", 0);
            PlayerPrefs.SetInt("showBattingtutorial", 0);
            PlayerPrefs.SetInt("showFunModeTutorial", 0);
            PlayerPrefs.SetInt("no_oldMatchRuns", 0);
            PlayerPrefs.SetInt("no_oldFunBallPlayed", 0);


            PlayerPrefs.SetInt("FirstTime", 0);
            // Initial_coin is written only here. Outside an editor reset, Total_Coins reads
            // whatever is stored, or 0 when the key is absent.
            PlayerPrefs.SetInt("Initial_coin", 2000);
            PlayerPrefs.SetInt("PowerUp", 0);
            PlayerPrefs.SetInt("Total_Runs", 0);
            PlayerPrefs.SetInt("Match_Runs", 0);
            PlayerPrefs.SetInt("FirstTimeSplash", 0);
            PlayerPrefs.SetInt("FirstTimeHITMode", 0);

            // The bat flags are written again because DeleteAll removed the ones from the
            // first-run block.
            Total_level = 1;
            PlayerPrefs.SetString("Bat0", "true");
            PlayerPrefs.SetString("Bat1", "false");
            PlayerPrefs.SetString("Bat2", "false");
            PlayerPrefs.SetInt("WTotal_PowerUp", 0);

        }

        // Runs on every call, after any reset, so it sees either the saved table or the one just
        // reset and saved.
        getGroupTableData();
        TournamentplayerTeamIndex = PlayerPrefs.GetInt("TournamentplayerTeamIndex");
        playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");
        // A missing or 0 key means Group A: a stored 0 gives true, and a stored 1 gives false.
        isPlayerInGroupA = PlayerPrefs.GetInt("isPlayerInGroupA") == 0 ? true : false;
        playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");

        TotalCoinsEarned = PlayerPrefs.GetInt("TotalCoinsEarned");
        // Screens wider than 1024 pixels get a fixed origin at (700, 244) and a size scaled from a
        // 960 by 640 base. On a 1920 by 1280 screen the size is 570 * 1920 / 960 = 1140 by 410 *
        // 1280 / 640 = 820. Narrower screens use a fixed 570 by 410 area at (306, 122).
        if (Screen.width > 1024) {
            touchZone = new Rect(700, 244, 570 * Screen.width / 960f, 410 * Screen.height / 640f);
        }
        else {
            touchZone = new Rect(306f, 122, 570f, 410f);
        }

        // The key is written once so that it exists in storage; a stored choice is read back
        // below.
        if (!PlayerPrefs.HasKey("controlCount")) {
            PlayerPrefs.SetInt("controlCount", 0);
        }
        // isBackview is true for any nonzero cameraCount, and cameraCount is copied into
        // tempCameraCount first.
        tempCameraCount = cameraCount;
        isBackview = cameraCount == 0 ? false : true;
        // After the check above, this read gives 0 on first use and the stored choice otherwise.
        controlCount = PlayerPrefs.GetInt("controlCount");

        // Both settings are stored inverted: a stored 0, including a missing key, gives a count of
        // 1, and any other stored value gives 0.
        soundCount = PlayerPrefs.GetInt("soundON") == 0 ? 1 : 0;
        commentraryCount = PlayerPrefs.GetInt("commentaryON") == 0 ? 1 : 0;

        // The remaining fields mirror stored values. Bat0 to Bat2 come back as the "true" or
        // "false" strings written earlier, or PlayerPrefs' default when never written.
        Total_Coins = PlayerPrefs.GetInt("Initial_coin");
        Total_Runs = PlayerPrefs.GetInt("Total_Runs");
        Match_Runs = PlayerPrefs.GetInt("Match_Runs");
        Bat0 = PlayerPrefs.GetString("Bat0");
        Bat1 = PlayerPrefs.GetString("Bat1");
        Bat2 = PlayerPrefs.GetString("Bat2");
        // This method only reads Weekly_Tournament_TotalRuns and never writes it, so it keeps its
        // stored value, or 0 when absent.
        Weekly_Tournament_TotalRuns = PlayerPrefs.GetInt("Weekly_Tournament_TotalRuns");
    }
}
