using UnityEngine;

/// <summary>
/// The driver on the camera object: counts the frames and runs the part of the game that
/// Global.sceneName names, the title, a stage or the ending.
/// </summary>
public class GameMain : MonoBehaviour {

    Stage1 s1;
    Stage2 s2;
    Stage3 s3;
    Stage4 s4;
    Stage5 s5;
    SoundController sc;
    /// <summary>
    /// The scene of the previous frame, so that entering the title is seen once.
    /// </summary>
    string lastScene = "";
    /// <summary>
    /// Keeps the game-over laugh to once per game over.
    /// </summary>
    bool isLaugh = false;

    void Start () {
        s1 = gameObject.GetComponent<Stage1>();
        s2 = gameObject.GetComponent<Stage2>();
        s3 = gameObject.GetComponent<Stage3>();
        s4 = gameObject.GetComponent<Stage4>();
        s5 = gameObject.GetComponent<Stage5>();
        sc = gameObject.GetComponent<SoundController>();
    }

    // Update is called once per frame
    void Update () {
        Global.dt = Time.deltaTime;
        Global.frame++;
        bool isEnter = Global.sceneName != lastScene;
        lastScene = Global.sceneName;

        if (Global.sceneName == "title") {
            if (isEnter) {
                // The stages save the unlocks under the same names as Global's fields.
                Global.isSilvia = PlayerPrefs.GetInt("isSilvia", 0) == 1;
                Global.isThomasS2unLock = PlayerPrefs.GetInt("isThomasS2unLock", 0) == 1;
                Global.isThomasS3unLock = PlayerPrefs.GetInt("isThomasS3unLock", 0) == 1;
                Global.isThomasS4unLock = PlayerPrefs.GetInt("isThomasS4unLock", 0) == 1;
                Global.isThomasS5unLock = PlayerPrefs.GetInt("isThomasS5unLock", 0) == 1;
                Global.isSilviaS2unLock = PlayerPrefs.GetInt("isSilviaS2unLock", 0) == 1;
                Global.isSilviaS3unLock = PlayerPrefs.GetInt("isSilviaS3unLock", 0) == 1;
                Global.isSilviaS4unLock = PlayerPrefs.GetInt("isSilviaS4unLock", 0) == 1;
                Global.isSilviaS5unLock = PlayerPrefs.GetInt("isSilviaS5unLock", 0) == 1;
                sc.playSelect();
            }
        } else if (Global.sceneName == "stage1") {
            Play(Global.isExistStage1, s1.Create, s1.ThomasAction, s1.SilviaAction, s1.EnemyAction, s1.Restart);
        } else if (Global.sceneName == "stage2") {
            Play(Global.isExistStage2, s2.Create, s2.ThomasAction, s2.SilviaAction, () => s2.EnemyAction(Global.dt), s2.Restart);
        } else if (Global.sceneName == "stage3") {
            Play(Global.isExistStage3, s3.Create, s3.ThomasAction, s3.SilviaAction, s3.EnemyAction, s3.Restart);
        } else if (Global.sceneName == "stage4") {
            Play(Global.isExistStage4, s4.Create, s4.ThomasAction, s4.SilviaAction, () => s4.EnemyAction(Global.dt), s4.Restart);
        } else if (Global.sceneName == "stage5") {
            Play(Global.isExistStage5, s5.Create, s5.ThomasAction, s5.SilviaAction, s5.EnemyAction, s5.Restart);
        } else if (Global.sceneName == "ending") {
            Global.sceneName = "title";
        }
    }

    /// <summary>
    /// One frame of a stage: made once, the chosen hero's action, the enemies, then Restart when
    /// the menu, the game over or the clear asks to leave.
    /// </summary>
    void Play (bool isExist, System.Action create, System.Action thomasAction, System.Action silviaAction, System.Action enemyAction, System.Action restart) {
        if (!isExist) {
            create();
        }
        if (Global.charNo == 0) {
            thomasAction();
        } else {
            silviaAction();
        }
        enemyAction();
        // The laugh takes over from the music; the game-over tap stops it.
        if (Global.isGameOver && !isLaugh) {
            sc.playStageWahaha();
        }
        isLaugh = Global.isGameOver;
        if (Global.status == "restart" || Global.status == "goNext") {
            restart();
        }
    }

    void OnGUI () {
        if (Global.sceneName != "title") {
            return;
        }
        if (GUI.Button(new Rect(318, 200, 240, 80), "Thomas")) {
            Global.charNo = 0;
            sc.playSet();
        }
        if (Global.isSilvia && GUI.Button(new Rect(578, 200, 240, 80), "Silvia")) {
            Global.charNo = 1;
            sc.playSet();
        }
        // Stage 1 is always open; the others once cleared with the chosen hero.
        bool[] isOpen;
        if (Global.charNo == 0) {
            isOpen = new bool[] { true, Global.isThomasS2unLock, Global.isThomasS3unLock, Global.isThomasS4unLock, Global.isThomasS5unLock };
        } else {
            isOpen = new bool[] { true, Global.isSilviaS2unLock, Global.isSilviaS3unLock, Global.isSilviaS4unLock, Global.isSilviaS5unLock };
        }
        for (int i = 1; i <= 5; i++) {
            if (isOpen[i - 1] && GUI.Button(new Rect(88 + (i - 1) * 200, 360, 160, 80), "Stage " + i)) {
                sc.playSet();
                Global.stage = i;
                Global.score = 0;
                Global.sceneName = "stage" + i;
            }
        }
    }
}
