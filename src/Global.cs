/*
 * Shared game state lives here as public static fields, with no methods, so any script can read
 * and write it without a reference to an instance, and the values last for as long as the app
 * runs. Enemy kinds that can appear several at once keep parallel arrays: each array of a kind has
 * the same length (six for tukami and moth, three for the others), and one index picks out one
 * enemy across all of them. Thomas.Create, Thomas.Update and SoundController read and write these
 * fields. Thomas.Destroy writes many hero fields back to the same values they start with here.
 */
using UnityEngine;

public class Global : MonoBehaviour
{
    // キャラ関連
    public static bool isSilvia = false;
    public static bool isSilviaS2unLock = false; //シルビアのステージ２がアンロックされているか
    public static bool isSilviaS3unLock = false; //シルビアのステージ３がアンロックされているか
    public static bool isSilviaS4unLock = false; //シルビアのステージ４がアンロックされているか
    public static bool isSilviaS5unLock = false; //シルビアのステージ５がアンロックされているか
    /// <summary>
    /// Thomas unlock flags, kept as a separate set beside the Silvia flags above.
    /// </summary>
    public static bool isThomasS2unLock = false;
    public static bool isThomasS3unLock = false;
    public static bool isThomasS4unLock = false;
    public static bool isThomasS5unLock = false;
    /// <summary>
    /// Five entries, all starting at zero.
    /// </summary>
    public static int[] bestScore = {0,0,0,0,0};
    public static Transform silviaTF;
    /// <summary>
    /// Thomas.Create sets this as soon as the hero model is made, and Thomas.Update reads its y to
    /// choose between the walk and jump clips. Thomas.Destroy leaves it as it is.
    /// </summary>
    public static Transform heroTF;

    // 共通
    public static int stage = 1;
    public static int section = 1;
    /// <summary>
    /// Chooses the clip set in SoundController: 0 and 1 each have their own punch, kick, damage and
    /// death sounds, and any other value makes those calls silent. Thomas.Update only drives the
    /// hero while this is 0.
    /// </summary>
    public static int charNo = 0;
    public static int score = 0;
    public static string playMode = "debug-"; //通常は""、デバッグ時は"debug-"にしておく
    public static float dt = 0;
    public static int frame = 0;
    public static int chakuchiFrame = 0;
    public static float restTime = 0;
    public static string sceneName = "title";
    public static string status = "normal";
    public static int life = 250;
    public static int lifeMax = 250;
    public static float playTime = 0;
    public static bool isCountTime = false;
    public static bool isGameOver = false;
    public static bool isStageClear = false;
    /// <summary>
    /// Starts false, so control begins switched off.
    /// </summary>
    public static bool isControll = false;
    public static bool isExistStage1 = false;
    public static bool isExistStage2 = false;
    public static bool isExistStage3 = false;
    public static bool isExistStage4 = false;
    public static bool isExistStage5 = false;
    public static float gravity = 1.0f;
    public static float jumpLen = 0;
    public static float jumpPower = 11.5f;
    /// <summary>
    /// SoundController.playBGM sets this and StopBGM clears it. While it is true, playBGM will not
    /// start new music.
    /// </summary>
    public static bool isPlayBGM = false;

    /// <summary>
    /// Thomas.Update stops the hero animation while this is above zero, and also while isStageClear
    /// or isEnding is true.
    /// </summary>
    public static float openningTime = 2f;
    public static float waitCount = 0;

    // トーマス
    public static float thomasSize = 1f;
    /// <summary>
    /// Thomas.Destroy puts this back to 3f, so if you change the start value here, change it there
    /// too.
    /// </summary>
    public static float thomasSpeed = 3f;
    /// <summary>
    /// Thomas.Update writes "thomas_walk" when the hero's y is exactly 0 and "thomas_jump"
    /// otherwise. Destroy sets it back to walk.
    /// </summary>
    public static string thomasMotion = "thomas_walk";
    public static bool isThomasMotionChange = false;
    public static bool isThomasJump = false;

    // シルビア
    public static float silviaSize = 1.15f;
    public static float silviaSpeed = 3f;
    public static bool isSilviaJump = false;
    public static string silviaMotion = "silvia_walk";
    public static bool isSilviaMotionChange = false;
    public static bool isExistSilviaEnding = false;
    public static bool isEnding = false;

    // トーマス（主人公）
    public static bool isExistHero = false;
    public static bool isDamage = false;
    /// <summary>
    /// Thomas.Destroy also restores this to -8f. The two values must stay equal, or a replayed
    /// stage would use a different value.
    /// </summary>
    public static float dmgPower = -8f;
    public static int combo = 0;
    public static float atkDist = 3f;
    public static bool isHitAtk = false;
    public static bool isBackAtk = false;
    /// <summary>
    /// Starts true, and Thomas.Destroy sets it back to true, not false.
    /// </summary>
    public static bool isBlood1 = true;

    // ツカミ
    public static float tukamiSize = 1f;
    public static int tukamiAttack = 4;
    public static float tukamiAtkDist = 0.5f;
    /// <summary>
    /// Six tukami slots. Every tukami array below has length 6, and index i in each one describes
    /// the same enemy. Any new tukami array needs six entries, or an index can go out of range.
    /// </summary>
    public static Transform[] tukamiTF = new Transform[6];
    public static float[] tukamiSpeed = {2,2,2,2,2,2};
    public static bool[] isExistTukami = {false,false,false,false,false,false};
    public static int[] tukamiLife = {40,40,40,40,40,40};
    /// <summary>
    /// A bool array made with new starts all false, the same as the written-out false lists.
    /// </summary>
    public static bool[] isTukamiDamage = new bool[6];
    public static float[] tukamiDmgPower = {-7,-7,-7,-7,-7,-7};
    public static string[] tukamiMotion = {"tukami_walk","tukami_walk","tukami_walk","tukami_walk","tukami_walk","tukami_walk"};
    public static bool[] isTukamiMotionChange = new bool[6];
    public static bool[] isTukamiAtk = new bool[6];
    public static bool[] isTukamiAtk2 = new bool[6];
    public static bool[] isTukamiDead = new bool[6];
    /// <summary>
    /// A single count shared by all six slots, not one count per slot.
    /// </summary>
    public static int tukamiKilled = 0;

    // ナイフ刺し
    public static float naifuSize = 1f;
    public static int naifuAttack = 12;
    public static float naifuAtkDist = 8.5f;
    /// <summary>
    /// Three naifu slots, with the same parallel-index rule as the tukami arrays.
    /// </summary>
    public static Transform[] naifuTF = new Transform[3];
    public static float[] naifuSpeed = { 2, 2, 2 };
    public static bool[] isExistNaifu = { false, false, false };
    public static int[] naifuLife = { 40, 40, 40 };
    public static bool[] isNaifuDamage = new bool[3];
    public static float[] naifuDmgPower = { -7, -7, -7 };
    public static string[] naifuMotion = { "naifu_walk", "naifu_walk", "naifu_walk" };
    public static bool[] isNaifuMotionChange = new bool[3];
    public static bool[] isNaifuAtk = new bool[3];
    public static bool[] isNaifuAtk2 = new bool[3];
    public static bool[] isNaifuDead = new bool[3];
    public static int naifuKilled = 0;
    /// <summary>
    /// The knife arrays also have three slots each, the same count as the naifu arrays.
    /// </summary>
    public static Transform[] knifeTF = new Transform[3];
    public static float[] knifeSpeed = { 6, 6, 6 };
    public static bool[] isThrowKnife = new bool[3];
    public static bool[] isExistKnife = new bool[3];
    public static bool[] isKnifeDead = new bool[3];

    // ボーイ
    public static int boAttack = 38;
    public static float boAtkDist = 2f;
    public static float boSpeed = 2f;
    public static bool isExistBo = false;
    public static int boLife = 130;
    public static int boLifeMax = 130;
    public static bool isBoDamage = false;
    public static float boDmgPower = -7f;
    public static string boMotion = "bo_walk";
    public static bool isBoMotionChange = false;
    public static bool isBoAtk = false;
    public static bool isBoAtk2 = false;
    public static bool isBoDead = false;

    // コブラと壺
    public static bool[] isExistTubo = new bool[3];
    public static bool[] isDeadTubo = new bool[3];
    public static Transform[] tuboTF = new Transform[3];
    public static float[] tuboDropSpeed = { -3, -3, -3 };
    public static int snakeKilled = 0;
    public static bool[] isExistSnake = new bool[3];
    public static bool[] isDeadSnake = new bool[3];
    public static Transform[] snakeTF = new Transform[3];

    // トムトム
    public static int tomtomAttack = 4;
    public static float tomtomAtkDist = 1f;
    /// <summary>
    /// Three tomtom slots. Each slot starts with life 1, speed 3.3 and a jump length of 18.
    /// </summary>
    public static Transform[] tomtomTF = new Transform[3];
    public static bool[] isExistTomtom = { false, false, false };
    public static int[] tomtomLife = { 1, 1, 1 };
    public static float[] tomtomSpeed = { 3.3f, 3.3f, 3.3f };
    public static string[] tomtomMotion = { "tomtom_walk", "tomtom_walk", "tomtom_walk" };
    public static bool[] isTomtomMotionChange = new bool[3];
    public static bool[] isTomtomAtk = new bool[3];
    public static bool[] isTomtomAtk2 = new bool[3];
    public static bool[] isTomtomDead = new bool[3];
    public static bool[] isTomtomJump = new bool[3];
    public static bool[] isTomtomJumpAtk = new bool[3];
    public static float[] tomtomJumpLen = { 18, 18, 18 };
    public static int tomtomKilled = 0;

    // ボール
    public static bool[] isExistBall = new bool[3];
    public static bool[] isDeadBall = new bool[3];
    public static Transform[] ballTF = new Transform[3];
    public static float[] ballDropSpeed = { -3, -3, -3 };

    // 火を吐いて倒れるドラゴン
    public static bool[] isExistDragon = new bool[3];
    public static bool[] isDeadDragon = new bool[3];
    public static Transform[] dragonTF = new Transform[3];
    /// <summary>
    /// Starts true for every slot, unlike the other bool arrays, which start false.
    /// </summary>
    public static bool[] isDragonFire = new bool[3] { true, true, true };
    public static string[] dragonMotion = new string[3] { "dragon_idle", "dragon_idle", "dragon_idle" };
    public static bool[] isDragonMotionChange = new bool[3];
    /// <summary>
    /// Each slot starts at 4.
    /// </summary>
    public static float[] fireLife = new float[3] { 4f, 4f, 4f };
    public static int dragonKilled = 0;

    // ブーメラン
    public static float boomerangSpeed = -0.3f;
    public static bool isExistBoomerang = false;
    public static int boomerangLife = 75;
    public static int boomerangLifeMax = 75;
    public static bool isBoomerangDamage = false;
    public static float boomerangDmgPower = -7f;
    public static string boomerangMotion = "boomerang_atk";
    public static bool isBoomerangMotionChange = false;
    public static bool isBoomerangAtk = false;
    public static bool isBoomerangAtk2 = false;
    public static bool isBoomerangDead = false;
    public static int boomerangKilled = 0;

    // ブーモ君
    public static Transform[] boomMainTF = new Transform[3];
    public static float[] boomMainSpeed = { 6, 6, 6 };
    public static float[] boomMainAngle = new float[3];
    public static bool[] isThrowBoomMain = new bool[3];
    public static bool[] isExistBoomMain = new bool[3];
    public static bool[] isBoomMainDead = new bool[3];

    // ジャバーwoc
    public static int jabberAttack = 50;
    public static float jabberAtkDist = 4f;
    public static float jabberSpeed = 0.9f;
    public static bool isExistJabber = false;
    public static int jabberLife = 110;
    public static int jabberLifeMax = 110;
    public static bool isJabberDamage = false;
    public static float jabberDmgPower = -7f;
    public static string jabberMotion = "jabber_walk";
    public static bool isJabberMotionChange = false;
    public static bool isJabberAtk = false;
    public static bool isJabberAtk2 = false;
    public static bool isJabberDead = false;

    // 蛾
    public static int mothKilled = 0;
    /// <summary>
    /// Six moth slots, the other kind besides tukami that uses six.
    /// </summary>
    public static bool[] isExistMoth = { false, false, false, false, false, false };
    public static bool[] isDeadMoth = { false, false, false, false, false, false };
    public static bool[] isUpMoth={false,false,false,false,false,false};
    public static float[] mothSpeed={2,2,2,2,2,2};
    /// <summary>
    /// Every slot starts at 0.
    /// </summary>
    public static float[] mothY= new float[6];
    public static Transform[] mothTF = new Transform[6];


    // マジシャン
    public static float magicianSpeed = -0.3f;
    public static bool isExistMagician = false;
    public static int magicianLife = 90;
    public static int magicianLifeMax = 90;
    public static bool isMagicianDamage = false;
    public static float magicianDmgPower = -7f;
    public static string magicianMotion = "magician_walk";
    public static bool isMagicianMotionChange = false;
    public static bool isMagicianAtk = false;
    public static bool isMagicianAtk2 = false;
    public static bool isMagicianDead = false;
    public static bool isNeckCut = false;
    public static int magicianKilled = 0;

    // Mr.X
    public static int mrxAttack = 60;
    public static float mrxAtkDist = 4f;
    public static float mrxSpeed = 0.4f;
    public static bool isExistMrx = false;
    public static int mrxLife = 130;
    public static int mrxLifeMax = 130;
    public static bool isMrxDamage = false;
    public static float mrxDmgPower = -7f;
    public static string mrxMotion = "mrx_walk";
    public static bool isMrxMotionChange = false;
    public static bool isMrxAtk = false;
    public static bool isMrxAtk2 = false;
    public static bool isMrxDead = false;

    /// <summary>
    /// One transform each for the single-instance enemies. Each is null until it is assigned.
    /// </summary>
    public static Transform boTF;
    public static Transform boomerangTF;
    public static Transform jabberTF;
    public static Transform magicianTF;
    public static Transform mrxTF;

}
