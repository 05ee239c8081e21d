using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using YuDe;

/// <summary>
/// Start calls SetActive or sets text on each dialog and settings field, so every one of these
/// scene references must be assigned in the inspector.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the GameManager of the scene that loaded most recently is the one other
    /// code reaches through this field.
    /// </summary>
    public static GameManager instance = null;
    /// <summary>
    /// Mode flags: both false means offline, isOnlineWithAI alone means an AI match, and isOnline
    /// means a human match. Start's last branch also handles the case where both are true.
    /// </summary>
    public static bool isOnline=false;
    /// <summary>
    /// Index into GameSettings.Players and GameSettings.PlayerSprites for the local fighter.
    /// Because it is static, it keeps its value across scene loads.
    /// </summary>
    public static int SelectedCharacterID=0;
    public static bool isOnlineWithAI = false;

    public static bool isFounderOfRoom = false; 
    //AI Re Match(static)
    public AIOnlineData aiOnlineData=null;
    //Pause    
    public GameObject PauseMenu;  
    public GameObject PauseArea;
    public GameObject Pause_SettingsArea;

    /// <summary>
    /// Overlay shown while waiting for both sides to be ready and while a rematch request is
    /// pending.
    /// </summary>
    public GameObject Loading;

    public Image Settings_MusicImage;
    public Text Settings_MusicText;
    public Image Settings_SoundImage;
    public Text Settings_SoundText;
    public Image Settings_VibrationImage;
    public Text Settings_VibrationText;  

    public GameObject PauseButton;
    public GameObject NextLevelDialog;
    public GameObject LevelCompletedDialog;

    public GameObject TouchScreenControl;

    public GameObject HUD;
    [Space]
    public Text PlayerNickText;
    public Image PlayerImage;

    public Text OpponentNickText;
    public Image OpponentImage;

    [Space]
    public GameObject GameOver; // ekranın ortasındaki öldün yazısıda bu
    public GameObject GameOver_Overed; //ekranın altındaki tamam butonu
    public GameObject GameOver_Heart;
    /// <summary>
    /// Revive countdown in seconds. OnGameOvered sets it to maxHeartTime + 1, and Update decrements
    /// it while isHeart is true.
    /// </summary>
    private float m_heartTime;
    public Text HeartCountDownText;

    /// <summary>
    /// Counts game overs on this component. A reloaded scene creates a new component, so the count
    /// starts again from zero.
    /// </summary>
    private int heartCount = 0;

    /// <summary>
    /// Length of the revive offer. Update shows the whole-second part of m_heartTime until it drops
    /// to 0.9 or below.
    /// </summary>
    private float maxHeartTime = 10; // 10 sn bekliyor
    /// <summary>
    /// True only while the revive offer is on screen. Update runs the countdown only in that state.
    /// </summary>
    private bool isHeart = false;

    [HideInInspector]
    public GameObject MainPlayer;

    [Header("Online")]
    [Space]
    // Player Spawn Points
    public Transform SpawnPositionLeft;
    /// <summary>
    /// Online modes place one fighter at each of these two points, using each point's position and
    /// rotation.
    /// </summary>
    public Transform SpawnPositionRight;

    // Player Hit mask
    public LayerMask HitLayerMaskForOnline;

    [HideInInspector]
    public bool IsReadyMy = false, IsReadyOpponent = false;
    // Dialogs
    public GameObject OpponentLeaved; // rakip maçtan çıkarsa açılan dialog
    public GameObject ServerDisconnected;  // sunucu ile bağlantı koparsa açılan dialog
    public GameObject MPGameOver; // multiplayer de ki yapay zekaya tekrar karşı çık açılan dialog
    public GameObject WaitingDialog; // eşleşirken ki dialog
    public GameObject ErrorDialog;  // tüm hatademe dialogları
    public GameObject FightAgainDialog;  // tekrar çık
    public GameObject MPExitButton; // maç esnasında çıkış butonu
    public GameObject MPExitDialog; // maç esnasında çıkalımmı diye soran dialog

    public Button FightAgainButton;
    public Text ErrorDialog_Body; // hata dialogu bosysuna olacak yazı
    public Text DialogTitle; // hata dialogun başlık yazısı    
    public Text WaitingDialogTitle; // eşleşme başlık yazısı
    public Text WaitingDialogSecondsText; // ekranda akan süre text
    /// <summary>
    /// Seconds spent waiting for an opponent. MP_SearchNewMatch resets it to zero, and Update adds
    /// deltaTime while the wait is running.
    /// </summary>
    float WaitingDialogSecondsTime = 0; // tutulacak süre
    bool isStartedMultiplayerWaitingOpponentTime = false; //süre de çalışsınmıdır
    /// <summary>
    /// Waiting limit chosen in MP_SearchNewMatch: a random value between 30 and 40 seconds, or 3
    /// seconds in the editor. When it is reached, Update switches to an AI match.
    /// </summary>
    float RandomConAiTime = 0; //kaç sn sonra ai ye bağlansınmı
    /// <summary>
    /// When true, Online_ReadyEvents gives the AI the name stored in AIOnlineData.OpponentName
    /// instead of picking a random one.
    /// </summary>
    public static bool MP_AI_FightAgain = false; // tekrar savaşmak istiyorum static çünkü sadeceuygulama içindeyse false olacak
    public Text MPGameOver_Title; // ai ile yapılan maç bitince olacak yazı
    public Text MPGameOver_Body;

    [HideInInspector]
    public bool MP_Counter_TimeOut = false;
    [HideInInspector]
    public bool isGameOvered = false;
    public Text MP_Counter_1; // maç bittiğinde tekrar oynamak istiyormusun diye soran dialogdaki yazı
    public Text MP_Counter_2;// o yazının üzerindeki yazı
    [HideInInspector]
    public bool OnlineAI_IsDeadMyPlayer = false;
   
    /// <summary>
    /// Handle of the running fight-again counter, kept so it can be stopped. The checks elsewhere
    /// also require Current to be non-null, which holds once the routine has reached its first
    /// yield. StartCoroutine runs it that far immediately.
    /// </summary>
    public IEnumerator MP_CounterRoutine; 
 
    private void Start()
    {
        // Replaces any inspector value with the Text on the button's first child, so that child
        // must carry a Text component.
        MP_Counter_1 = FightAgainButton.transform.GetChild(0).GetComponent<Text>(); // Text
        //pozisyonu
        Vector2 pos = FightAgainDialog.transform.GetChild(0).GetChild(1).GetComponent<RectTransform>().anchoredPosition;
        // Children 1 and 2 of the dialog's first child are both moved to the same anchored y. The
        // counter text created below sits at y -48 within the same parent.
        pos.y = -125.93f;
        FightAgainDialog.transform.GetChild(0).GetChild(1).GetComponent<RectTransform>().anchoredPosition = pos;

        pos = FightAgainDialog.transform.GetChild(0).GetChild(2).GetComponent<RectTransform>().anchoredPosition;
        pos.y = -125.93f;
        FightAgainDialog.transform.GetChild(0).GetChild(2).GetComponent<RectTransform>().anchoredPosition = pos;

        
        // Builds the second counter label at runtime under the dialog's panel. It uses best-fit
        // sizing between 10 and 40, white text and a font loaded from Resources. It shows "10"
        // until OnGameOvered_AI overwrites it.
        GameObject temp = new GameObject("Text");
        temp.transform.SetParent(FightAgainDialog.transform.GetChild(0));
        temp.transform.localScale = Vector3.one;
        temp.AddComponent<Text>();
        temp.GetComponent<Text>().text = "10";
        temp.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        temp.GetComponent<Text>().resizeTextForBestFit = true;
        temp.GetComponent<Text>().fontSize = 14;
        temp.GetComponent<Text>().resizeTextMinSize = 10;
        temp.GetComponent<Text>().resizeTextMaxSize = 40;
        temp.GetComponent<Text>().color = Color.white;
        temp.GetComponent<Text>().font = Resources.Load<Font>("Antonio-Regular");
        temp.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -48);

        MP_Counter_2 = temp.GetComponent<Text>();

       

        WaitingDialogTitle.text = "Waiting for player";
        // Time.timeScale is global and survives scene loads, so a pause or disconnect in the
        // previous scene would otherwise leave this one frozen.
        Time.timeScale = 1;
        // Every dialog starts hidden, whatever state it was saved in within the scene.
        PauseMenu.SetActive(false);
        Pause_SettingsArea.SetActive(false);
        PauseArea.SetActive(false);
        GameOver.SetActive(false);
        OpponentLeaved.SetActive(false);
        ServerDisconnected.SetActive(false);
        MPGameOver.SetActive(false);
        WaitingDialog.SetActive(false);
        ErrorDialog.SetActive(false);
        FightAgainDialog.SetActive(false);
        MPExitDialog.SetActive(false);

        // Music is started only when a BackgroundMusic instance exists.
        if (BackgroundMusic.instance)
            BackgroundMusic.instance.PlayOrStop(true);

        // Applies the saved music, sound and vibration preferences before any branch runs.
        SetSettings();
        
        // Offline play never calls Ready. Fighters are not spawned here, and only the health bars
        // and the local nick and sprite are prepared.
        if (!isOnline && !isOnlineWithAI) //eğer ai ile online olmayaacksa
        {
            PauseButton.SetActive(true);
            MPExitButton.SetActive(false); //multi player exit siliniyor
            OpponentImage.transform.parent.GetComponent<HealthBar>().SetFull();
            PlayerImage.transform.parent.GetComponent<HealthBar>().SetFull();
            Loading.SetActive(false);
            PlayerNickText.text = PlayerPrefs.GetString("Nick");
            PlayerImage.sprite = GameSettings.instance.PlayerSprites[SelectedCharacterID];
        }
        else if (isOnlineWithAI && !isOnline) // eğer online ama ai vs player maçı ise 
        {
            // If anything in AI setup throws, the exception is logged and the loading overlay is
            // hidden so it does not stay over the scene.
            try { 
                PauseButton.SetActive(false);
                MPExitButton.SetActive(true);
                Time.timeScale = 1;

                TouchScreenControl.SetActive(false);
                Loading.SetActive(true);

                OpponentImage.enabled = true;
                OpponentImage.transform.parent.GetChild(0).gameObject.SetActive(true);

                // Both online branches remove the object named EnemyWaveSystem, which holds the
                // offline waves.
                Destroy(GameObject.Find("EnemyWaveSystem"));

                // In AI mode, Ready marks both sides as ready, so the fighters spawn during this
                // Start call.
                Ready(GameSettings.instance.GetDeviceID()); //yapayzekayı hazır bekleyelim
            }
            catch (System.Exception)
            {
                Debug.Log("Bit Hata Yakalandı");
                Loading.SetActive(false);
            }
        }
        else // online player 01
        {
            PauseButton.SetActive(false);
            MPExitButton.SetActive(true);
            // A human match runs at the time scale the server sent, which OnMatched stored.
            Time.timeScale = Network_Manager.instance.OnlineData.TimeScale;
            TouchScreenControl.SetActive(false);
            Loading.SetActive(true);

            OpponentImage.enabled = true;
            OpponentImage.transform.parent.GetChild(0).gameObject.SetActive(true);

            Destroy(GameObject.Find("EnemyWaveSystem"));

            // This call marks only the local side. The match starts when Ready is later called
            // with any other id.
            Ready(GameSettings.instance.GetDeviceID());


        }
    }

    /// <summary>
    /// Shared error and info dialog. Both texts are replaced on every call.
    /// </summary>
    public void ShowDialog(string _title, string _text)
    {
        ErrorDialog_Body.text = _text; //hata dialoguna yazı
        DialogTitle.text = _title; //hata dialogu başlık yazısı
        ErrorDialog.SetActive(true); // açıyoruz
    }

    /// <summary>
    /// Shows the disconnect dialog, disposes the network connection and freezes the game by setting
    /// timeScale to 0.
    /// </summary>
    public void OnPlayerDisconectedFromServer()
    {
        ServerDisconnected.SetActive(true);
        Network_Manager.Dispose(false);
        Time.timeScale = 0;
    }

    /// <summary>
    /// Any id other than this device's ID counts as the opponent. Example for a human match: Start
    /// calls Ready(myID), which sets IsReadyMy. A later Ready(otherID) sets IsReadyOpponent, and
    /// the fighters spawn.
    /// </summary>
    public void Ready(string id)
    {
        if(id==GameSettings.instance.GetDeviceID()) //hazır olup olmadığı bilgileri tutuluyor,hazıra göre maç başlıyor
        {
            IsReadyMy = true;
        }
        else
        {
            IsReadyOpponent = true;
        }

        // An AI match has no remote side to report readiness, so both flags are forced true.
        if (!isOnline && isOnlineWithAI) //offline ile online vsai de  iki playerda hazır olsun
        {
            IsReadyMy = true;
            IsReadyOpponent = true;
        }

        if (IsReadyMy && IsReadyOpponent) //iki botta hazırsa hazırım  true
        {
            Debug.Log("MATCH STARTED");

            Online_ReadyEvents();             

            // Input is enabled and the overlay removed only after both fighters exist.
            Loading.SetActive(false);
            TouchScreenControl.SetActive(true);

        }
    }

    /// <summary>
    /// Spawns both fighters for the two online modes. It instantiates and configures them, places
    /// them on opposite spawn points, fills the HUD, names them, gives out control and points the
    /// camera at the local fighter.
    /// </summary>
    void Online_ReadyEvents()
    {
        GameObject PlayerObj = Instantiate(GameSettings.instance.Players[SelectedCharacterID]); 
        PlayerSpawnPoint.instance.SetPlayerSettings(PlayerObj, SelectedCharacterID, false);

        GameObject OpponentObj = null;

        if (!isOnlineWithAI) //yapay zeka değil insan data bilgileri yükleniyor
        {
            // The human opponent's prefab and settings come from the character ID that OnMatched
            // stored in OnlineData.
            OpponentObj = Instantiate(GameSettings.instance.Players[Network_Manager.instance.OnlineData.opponentCharacterID]);
            PlayerSpawnPoint.instance.SetPlayerSettings(OpponentObj, Network_Manager.instance.OnlineData.opponentCharacterID, false);
        }
        else //Yapaz zekaysa ai bilgerini yükle
        {
            // The AI opponent comes from the separate AIPlayers list. The index is taken from the
            // static AIOnlineData, and true is passed as the last argument to SetPlayerSettings.
            OpponentObj = Instantiate(GameSettings.instance.AIPlayers[AIOnlineData.OpponentCharacterID]); 
            PlayerSpawnPoint.instance.SetPlayerSettings(OpponentObj, AIOnlineData.OpponentCharacterID, true);
            // A first match picks a random name, while a rematch reuses the stored one. The final
            // name is then written back, so the next rematch gets it again.
            if (!MP_AI_FightAgain)
            {
                OpponentObj.GetComponent<EnemyAI>().PickRandomName();
            }
            else
            {
                OpponentObj.GetComponent<EnemyAI>().enemyName = AIOnlineData.OpponentName;
            }
            AIOnlineData.OpponentName = OpponentObj.GetComponent<EnemyAI>().enemyName;
        }


        if (!isOnlineWithAI) //tarafı atıyor,sol taraf sağ taraf
        {
            #region SpawnPoints
            // When the value is Left, the local fighter stands at the left point facing Right.
            // Otherwise the sides are swapped. In both cases the HUD's Player slots show whoever
            // stands at the left point, and HealthBar.isPlayer marks the bar that belongs to the
            // local fighter.
            if (Network_Manager.instance.OnlineData.opponentSpawn_area == SpawnArea.Left)
            {
                PlayerObj.transform.position = SpawnPositionLeft.position;
                PlayerObj.transform.rotation = SpawnPositionLeft.rotation;

                OpponentObj.transform.position = SpawnPositionRight.position;
                OpponentObj.transform.rotation = SpawnPositionRight.rotation;

                PlayerNickText.text = PlayerPrefs.GetString("Nick");
                PlayerImage.sprite = GameSettings.instance.PlayerSprites[SelectedCharacterID];
                OpponentNickText.text = Network_Manager.instance.OnlineData.opponentNick;
                OpponentImage.sprite = GameSettings.instance.PlayerSprites[Network_Manager.instance.OnlineData.opponentCharacterID];

                OpponentImage.transform.parent.GetComponent<HealthBar>().isPlayer = false;
                PlayerImage.transform.parent.GetComponent<HealthBar>().isPlayer = true;

                PlayerObj.GetComponent<PlayerMovement>().currentDirection = DIRECTION.Right;
                PlayerObj.GetComponent<PlayerCombat>().currentDirection = DIRECTION.Right;
                OpponentObj.GetComponent<PlayerMovement>().currentDirection = DIRECTION.Left;
                OpponentObj.GetComponent<PlayerCombat>().currentDirection = DIRECTION.Left;

            }
            else
            {
                PlayerObj.transform.position = SpawnPositionRight.position;
                PlayerObj.transform.rotation = SpawnPositionRight.rotation;

                OpponentObj.transform.position = SpawnPositionLeft.position;
                OpponentObj.transform.rotation = SpawnPositionLeft.rotation;


                // Local fighter on the right: the Player slots take the opponent's nick and
                // sprite, and the Opponent slots take the local ones.
                PlayerNickText.text = Network_Manager.instance.OnlineData.opponentNick;
                PlayerImage.sprite = GameSettings.instance.PlayerSprites[Network_Manager.instance.OnlineData.opponentCharacterID];

                OpponentNickText.text = PlayerPrefs.GetString("Nick");
                OpponentImage.sprite = GameSettings.instance.PlayerSprites[SelectedCharacterID];

                OpponentImage.transform.parent.GetComponent<HealthBar>().isPlayer = true;
                PlayerImage.transform.parent.GetComponent<HealthBar>().isPlayer = false;

                PlayerObj.GetComponent<PlayerMovement>().currentDirection = DIRECTION.Left;
                PlayerObj.GetComponent<PlayerCombat>().currentDirection = DIRECTION.Left;

                OpponentObj.GetComponent<PlayerMovement>().currentDirection = DIRECTION.Right;
                OpponentObj.GetComponent<PlayerCombat>().currentDirection = DIRECTION.Right;

            }
            #endregion
        }
        else //eğer ai ile ise----------------------------------------------------------------------------------------------------------------------------------
        {
            #region Set Spawn Points

            // Uses the same layout rules as the human match, with the side taken from
            // AIOnlineData.OpponentSpawnArea and the name and sprite taken from the AI's EnemyAI
            // component.
            if (AIOnlineData.OpponentSpawnArea == SpawnArea.Left)
            {
                PlayerObj.transform.position = SpawnPositionLeft.position;
                PlayerObj.transform.rotation = SpawnPositionLeft.rotation;

                OpponentObj.transform.position = SpawnPositionRight.position;
                OpponentObj.transform.rotation = SpawnPositionRight.rotation;

                PlayerNickText.text = PlayerPrefs.GetString("Nick");
                PlayerImage.sprite = GameSettings.instance.PlayerSprites[SelectedCharacterID];
                OpponentNickText.text = OpponentObj.GetComponent<EnemyAI>().enemyName;
                OpponentImage.sprite = OpponentObj.GetComponent<EnemyAI>()._sprite;

                OpponentImage.transform.parent.GetComponent<HealthBar>().isPlayer = false;
                PlayerImage.transform.parent.GetComponent<HealthBar>().isPlayer = true;

                PlayerObj.GetComponent<PlayerMovement>().currentDirection = DIRECTION.Right;
                PlayerObj.GetComponent<PlayerCombat>().currentDirection = DIRECTION.Right;

                OpponentObj.GetComponent<EnemyAI>().currentDirection = DIRECTION.Left;

                OpponentObj.GetComponent<EnemyAI>().currentDirection = DIRECTION.Left;
                // After the spawn point's rotation is copied, the AI's local rotation is forced to
                // zero on the right side.
                OpponentObj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

            }
            else
            {
                PlayerObj.transform.position = SpawnPositionRight.position;
                PlayerObj.transform.rotation = SpawnPositionRight.rotation;

                OpponentObj.transform.position = SpawnPositionLeft.position;
                OpponentObj.transform.rotation = SpawnPositionLeft.rotation;

                PlayerNickText.text = OpponentObj.GetComponent<EnemyAI>().enemyName;
                PlayerImage.sprite = OpponentObj.GetComponent<EnemyAI>()._sprite;

                OpponentNickText.text = PlayerPrefs.GetString("Nick");
                OpponentImage.sprite = GameSettings.instance.PlayerSprites[SelectedCharacterID];

                OpponentImage.transform.parent.GetComponent<HealthBar>().isPlayer = true;
                PlayerImage.transform.parent.GetComponent<HealthBar>().isPlayer = false;

                PlayerObj.GetComponent<PlayerMovement>().currentDirection = DIRECTION.Left;
                PlayerObj.GetComponent<PlayerCombat>().currentDirection = DIRECTION.Left;

                OpponentObj.GetComponent<EnemyAI>().currentDirection = DIRECTION.Right;

                OpponentObj.GetComponent<EnemyAI>().currentDirection = DIRECTION.Right;
                // On the left side the AI's local rotation is forced to -180 degrees on y,
                // replacing the spawn point's rotation.
                OpponentObj.transform.localRotation = Quaternion.Euler(new Vector3(0, -180, 0));
            }
            #endregion

        }

        if (!isOnlineWithAI)
        {
            // The local fighter is always named with this device's ID, which is the same value
            // Ready compares against. The opponent takes the device ID from OnMatched, or in an AI
            // match the displayed AI name.
            PlayerObj.name = GameSettings.instance.GetDeviceID();
            OpponentObj.name = Network_Manager.instance.OnlineData.opponentDeviceID;
        }
        else
        {
            PlayerObj.name = GameSettings.instance.GetDeviceID();
            OpponentObj.name = OpponentObj.GetComponent<EnemyAI>().enemyName;
        }

        // Only the local fighter gets isLocalPlayer true and local control. The remote one is left
        // to the network.
        if (!isOnlineWithAI) 
        {
            // Both fighters' transforms and NetworkPlayerOptions are stored in OnlineData. Both
            // get the same Rigidbody mass of 3000.
            Network_Manager.instance.OnlineData.MyPlayer = PlayerObj.transform;
            Network_Manager.instance.OnlineData.MyPlayerOptions = PlayerObj.GetComponent<NetworkPlayerOptions>();

            Network_Manager.instance.OnlineData.MyPlayer.GetComponent<PlayerMovement>().isLocalPlayer = true;
            Network_Manager.instance.OnlineData.MyPlayer.GetComponent<PlayerCombat>().isLocalPlayer = true;

            Network_Manager.instance.OnlineData.MyPlayer.GetComponent<NetworkPlayerOptions>().isLocalPlayer = true;

            Network_Manager.instance.OnlineData.MyPlayer.GetComponent<PlayerMovement>().SetLocalControl();
            Network_Manager.instance.OnlineData.MyPlayer.GetComponent<PlayerCombat>().SetLocalControl();


            Network_Manager.instance.OnlineData.MyPlayer.GetComponent<Rigidbody>().mass = 3000;


            Network_Manager.instance.OnlineData.OpponentPlayer = OpponentObj.transform;
            Network_Manager.instance.OnlineData.OpponentPlayerOptions = OpponentObj.GetComponent<NetworkPlayerOptions>();

            Network_Manager.instance.OnlineData.OpponentPlayer.GetComponent<PlayerMovement>().isLocalPlayer = false;
            Network_Manager.instance.OnlineData.OpponentPlayer.GetComponent<PlayerCombat>().isLocalPlayer = false;

            Network_Manager.instance.OnlineData.OpponentPlayer.GetComponent<NetworkPlayerOptions>().isLocalPlayer = false;


            Network_Manager.instance.OnlineData.OpponentPlayer.GetComponent<Rigidbody>().mass = 3000;

            // The remote fighter's movement and combat are switched to network control.
            Network_Manager.instance.OnlineData.OpponentPlayer.GetComponent<PlayerMovement>().SetNetworkControl();
            Network_Manager.instance.OnlineData.OpponentPlayer.GetComponent<PlayerCombat>().SetNetworkControl();

        }
        else
        {
            // A fresh AIOnlineData instance holds both objects. Only the human fighter's control
            // is set here, and the AI object's control is left unchanged.
            aiOnlineData = new AIOnlineData();

            aiOnlineData.Player = PlayerObj;
            aiOnlineData.Opponent = OpponentObj;

            aiOnlineData.Player.GetComponent<PlayerMovement>().isLocalPlayer = true;
            aiOnlineData.Player.GetComponent<PlayerCombat>().isLocalPlayer = true;

            aiOnlineData.Player.GetComponent<PlayerMovement>().SetLocalControl();
            aiOnlineData.Player.GetComponent<PlayerCombat>().SetLocalControl();

        }



        // Both bars are filled after HealthBar.isPlayer has been assigned above.
        OpponentImage.transform.parent.GetComponent<HealthBar>().SetFull();
        PlayerImage.transform.parent.GetComponent<HealthBar>().SetFull();


        // The camera follows the local fighter, whichever side it spawned on.
        CameraFollow.instance.target = PlayerObj.transform;
        CameraFollow.instance.Positioner();
    }




    void Awake()
    {
        // Each scene's GameManager replaces the static reference as soon as it wakes.
        instance = this;
    }
    //bütün oynanışlarda oyun bittiğinde
    public void OnGameOvered()
    {

        // AI mode shows its result after 2 seconds. Invoke finds the method by name, so renaming
        // OnGameOvered_AI breaks this call.
        if (!isOnline && isOnlineWithAI) // eğer ai ile ise
        {
            Invoke("OnGameOvered_AI", 2f);
        } 
        else // eğer offline playable maça girilmişse
        {
            heartCount++;
            GameOver.SetActive(true);
            // Starting at 11 means the first frame of Update shows 10. That is the whole part of
            // 11 minus one frame's deltaTime.
            m_heartTime = maxHeartTime + 1;
            isHeart = false;

            if(heartCount <= 2)
            {
                // A revive is offered only for the first two game overs, and only when an ad is
                // ready (or no AdsManager exists) and a network connection is reported. Example:
                // on the third game over heartCount is 3, so only the OK button appears.
                if ((AdsManager.instance ? AdsManager.instance.IsReadyVideo() : true) && IsInternet())
                {
                    GameOver_Overed.SetActive(false);
                    GameOver_Heart.SetActive(true);
                    isHeart = true;
                }
                else
                {
                    GameOver_Overed.SetActive(true);
                    GameOver_Heart.SetActive(false);
                }
            }
            else
            {
                GameOver_Overed.SetActive(true);
                GameOver_Heart.SetActive(false);
            }

            
        }
    }


    /// <summary>
    /// Counts down from 15. Each second it writes the current number to both labels and then
    /// decrements. Trace: 15, 14, ... 0 appear about one second apart, and the loop ends once
    /// _count reaches -1, roughly 16 seconds after starting.
    /// </summary>
    public IEnumerator MP_CounterIE()
    {
        int _count = 15;

        while (_count > -1)
        {

            yield return new WaitForSeconds(1);

            MP_Counter_1.text = "Fight Again ("+_count.ToString()+")"; // fight again saati
            MP_Counter_2.text = _count.ToString();// fightagaindialogdaki saatin değeri
            _count--; 
        }

        // The timeout closes the dialog and locks the button only while the server connection and
        // the opponent are both still present.
        if(!Network_Manager.PlayerIsDisconnectedFromServer && !Network_Manager.instance.OpponentIsLeavedFromMatch)
        {
            FightAgainDialog.SetActive(false);
            Loading.SetActive(false);
            FightAgainButton.interactable = false;
            MP_Counter_TimeOut = true;
        }
        // Clearing the handle lets the "MP_CounterRoutine != null" checks elsewhere skip stopping a
        // finished counter.
        MP_CounterRoutine = null;
    }


    /// <summary>
    /// Restarts the counter display at 15 and starts MP_CounterIE. On a win it adds 2 tickets,
    /// reading the balance with true so that a zero balance does not trigger the purchase prompt.
    /// It then shows the result dialog.
    /// </summary>
    void OnGameOvered_AI() // rakibin canı bitti
    {
        MP_Counter_1.text = ("Fight Again (15)");

        MP_Counter_2.text = ("15");

        MP_CounterRoutine = MP_CounterIE();
        StartCoroutine(MP_CounterRoutine);

        if (!OnlineAI_IsDeadMyPlayer)
        {
            SecurityPlayerPrefs.SetInt("Ticket", instance.GetTicket(true) + 2);
        }

        isGameOvered = true;
        instance.MPGameOver_Title.text = (!OnlineAI_IsDeadMyPlayer) ? "Victory" : "Defeated";
        instance.MPGameOver_Body.text = (!OnlineAI_IsDeadMyPlayer) ? "You earn 2 ticket" : "You earn 0 ticket";
        instance.MPGameOver.SetActive(true);

    }

    /// <summary>
    /// In both ad outcomes isHeart is cleared, so Update's countdown cannot switch the panel after
    /// the player has chosen.
    /// </summary>
    public void OnClickWatchVideo()
    {
        // With no AdsManager the revive is offered as if an ad were ready, so it is granted directly.
        if (!AdsManager.instance)
        {
            ReBorn();
            isHeart = false;
            return;
        }
        AdsManager.instance.ShowUnityAds(_video =>
        {
            // A finished video revives the player. A skipped or failed one replaces the revive
            // panel with the OK button.
            if (_video) //eğer video tamamlandıysa!!! 
            {
                ReBorn();
            }
            else
            {
                GameOver_Overed.SetActive(true);
                GameOver_Heart.SetActive(false);
            }

            isHeart = false;

        });
    }

    /// <summary>
    /// Reads the position before Destroy, builds a fresh fighter from PlayerSpawnPoint.PlayerCache
    /// at that spot with one third of MaxHp, and retargets the camera. Enemies are re-enabled 2
    /// seconds later through Invoke by name.
    /// </summary>
    private void ReBorn()
    {
        GameOver.SetActive(false);

        Vector3 pos = MainPlayer.transform.position;
        Destroy(MainPlayer);

        Invoke("EnableEnemys",2);

        MainPlayer = Instantiate(PlayerSpawnPoint.instance.PlayerCache);
        MainPlayer.transform.position = pos;
        PlayerSpawnPoint.instance.SetPlayerSettings(MainPlayer, SelectedCharacterID, false);

        HealthSystem health = MainPlayer.GetComponent<HealthSystem>();
        health.CurrentHp = health.MaxHp / 3;

        CameraFollow.instance.target = MainPlayer.transform;
    }

    /// <summary>
    /// Called by name through Invoke from ReBorn.
    /// </summary>
    public void EnableEnemys()
    {
        EnemyManager.EnableAllEnemyAIs();
    }
    /// <summary>
    /// Runs two independent timers: the matchmaking wait that falls back to an AI match, and the
    /// revive countdown.
    /// </summary>
    void Update()
    {
 
        if (isStartedMultiplayerWaitingOpponentTime)
        {
            // While waiting, the elapsed time is shown with two decimals, and screen sleep is
            // disabled so the device stays awake until the fallback fires.
            if (WaitingDialogSecondsTime < (RandomConAiTime))
            {
                WaitingDialogSecondsTime += Time.deltaTime; // süre tutuluyor
                WaitingDialogSecondsText.text = WaitingDialogSecondsTime.ToString("00.00");// tutulan süre ekranda gösteriliyor

                if(Screen.sleepTimeout != SleepTimeout.NeverSleep) // ai yi bekliyorken oyuncu aptal işlemler yaparsa diye telefon gereksiz  uykuya dalacağı için sleeptime
                {
                    Screen.sleepTimeout = SleepTimeout.NeverSleep; // sürekli açık kalsın ekran diye yapılıyor                    
                }
            }

            // Example: if RandomConAiTime is 34.2, then about 34.2 seconds after the search
            // started, the server is told ai_mp_started (if still connected), the network is
            // disposed, the AI match is prepared, one ticket is spent, the counter is stopped and
            // the AI level loads.
            if (WaitingDialogSecondsTime >= RandomConAiTime )
            {
                WaitingDialogSecondsText.text = RandomConAiTime.ToString("00.00");

                Debug.Log("Yapay zeka ya karşı savaşacak şimdi!!: "+RandomConAiTime.ToString());
                if (!Network_Manager.PlayerIsDisconnectedFromServer)
                {
                    Network_Manager.instance.SendStringMessage("ai_mp_started");//eğer sunucu ile bağlatı hala'da varsa sunucuya mesaj gönderiliyor
                }
                Network_Manager.Dispose(false);
                AIOnlineData.StartMatch();
                isOnline = false;
                isOnlineWithAI = true;

                SecurityPlayerPrefs.SetInt("Ticket", GetTicket(true) - 1); //bilet 1 azaltılıyor
                PlayerPrefs.Save();

                if (MP_CounterRoutine != null && MP_CounterRoutine.Current != null)
                {
                    StopCoroutine(MP_CounterRoutine);
                }

                // LoadScene completes later in the frame, so the two lines after it still run on
                // this component and stop the timer from firing again.
                SceneManager.LoadScene("Level" + AIOnlineData.Level.ToString());

                WaitingDialogSecondsText.text = RandomConAiTime.ToString("00.00");
                isStartedMultiplayerWaitingOpponentTime = false;
            }
        }

        if (isHeart)
        {
            // Trace: it starts at 11 and shows 10, 9, ... 0. It closes once the value is 0.9 or
            // below, so "0" appears only briefly and the offer lasts just over 10 seconds.
            m_heartTime -= Time.deltaTime;
            HeartCountDownText.text = ((int)m_heartTime).ToString();

            if (m_heartTime <= 0.9f)
            {
                GameOver_Overed.SetActive(true);
                GameOver_Heart.SetActive(false);
                isHeart = false;
            }

        }


    }

    /// <summary>
    /// Any connectivity type reported by the native plugin other than None counts as being online.
    /// </summary>
    private bool IsInternet()
    {
        return (YuDe.NativePluginForAndroid.Basic.GetConnectivityNetworkType() == ConnectivityType.None) ? false : true;
    }

    /// <summary>
    /// Toggles the pause menu based on whether it is currently active. Time is frozen and unfrozen
    /// only offline, so online matches keep running behind the menu. Offline, an interstitial is
    /// requested on every toggle.
    /// </summary>
    void Pause()
    {

        if (!isOnline && !isOnlineWithAI && AdsManager.instance)
        {
            AdsManager.instance.ShowInterstitial();
        }

        if (PauseMenu.activeInHierarchy)
        {
            PauseMenu.SetActive(false);
            Pause_SettingsArea.SetActive(false);
            PauseArea.SetActive(false);


            if (!isOnline && !isOnlineWithAI)
            {
                Time.timeScale = 1;
            }
        }
        else
        {
            PauseMenu.SetActive(true);
            Pause_SettingsArea.SetActive(false);
            PauseArea.SetActive(true);

            if (!isOnline && !isOnlineWithAI)
            {
                Time.timeScale = 0;
            }
        }
    }

    /// <summary>
    /// Called on a successful match. It spends one ticket, marks the mode as a human match and
    /// stores the opponent data that Start and Online_ReadyEvents read in the new scene. Example:
    /// Level 3 loads the scene "Level3".
    /// </summary>
    public void OnMatched(int Level, SpawnArea _spawnArea, int _opponentID, string _opponentDeviceID,
        string _opponentNick, float _timeScale)
    {
        SecurityPlayerPrefs.SetInt("Ticket", GetTicket(true) - 1);
        PlayerPrefs.Save();

        // OnlineData is created on first use so the assignments below have an object to write to.
        if (Network_Manager.instance.OnlineData == null)
        {
            Network_Manager.instance.OnlineData = new OnlineDatas();
        }

        isOnlineWithAI = false;
        isOnline = true;

        Network_Manager.instance.OnlineData.level = Level;
        Network_Manager.instance.OnlineData.opponentSpawn_area = _spawnArea;
        Network_Manager.instance.OnlineData.opponentCharacterID = _opponentID;
        Network_Manager.instance.OnlineData.opponentDeviceID = _opponentDeviceID;
        Network_Manager.instance.OnlineData.opponentNick = _opponentNick;
        Network_Manager.instance.OnlineData.TimeScale = _timeScale;

        Debug.Log("Eşleşme başarılı\nRakip Nick: " + _opponentNick + "\nRakip ID: " + _opponentID + "\nSpawn Area: " +
       _spawnArea.ToString() + "\nTimeScale: " + _timeScale.ToString());

        // Stops the fight-again counter of the current match before leaving the scene.
        if (MP_CounterRoutine != null && MP_CounterRoutine.Current != null)
        {
            StopCoroutine(MP_CounterRoutine);
        }

        SceneManager.LoadScene("Level" + Level.ToString());

    }
    
    //bilet bakiyesini döndüren fonksiyon, elimizdeki bakiye silinse bile uygulamanın çalışmasını istediğimiz için trycatch kullanılıyor
    public int GetTicket(bool isForPlayerPrefs)
    {
        // Returns the stored balance, or 0 if reading it throws. With isForPlayerPrefs false, a
        // balance of 0 or less also sets PurchaseSystem.ShowOnStart. Callers that only adjust the
        // balance pass true to avoid that side effect.
        try
        {
            int value = SecurityPlayerPrefs.GetInt("Ticket", null);

            if (value <= 0 && !isForPlayerPrefs)
            {
                PurchaseSystem.ShowOnStart = true;
            }
            return value;
        }
        catch (System.Exception err)
        {
            Debug.Log("Error : " + err.ToString());
        }

        return 0;
    }


    /// <summary>
    /// Waits a number of frames, not seconds. yield return null keeps advancing even when timeScale
    /// is 0, which the exit path below relies on after freezing time.
    /// </summary>
    System.Collections.IEnumerator WaitForXFrame(int _frame, System.Action callback)
    {
        int count = 0;
        while (count < _frame)
        {
            count++; yield return null;
        }

        callback();
    }
    /// <summary>
    /// Single handler for UI buttons, keyed by the string each button passes. An unmatched string
    /// does nothing.
    /// </summary>
    public void OnClickButon(string EVENT)
    {

        switch (EVENT)
        {
            #region Multiplayer Exit 
            case "MPExitDialog_Yes":

                // Freezes the match, tells the server in a human match that this player is
                // leaving, then waits 50 frames before stopping the counter and loading the menu.
                Time.timeScale = 0f;
                if(isOnline && !Network_Manager.PlayerIsDisconnectedFromServer)
                { 
                    Network_Manager.instance.SendStringMessage("LeaveMatch");
                }

                StartCoroutine(WaitForXFrame(50, () => 
                    {
                        if (MP_CounterRoutine != null && MP_CounterRoutine.Current != null)
                        {
                            StopCoroutine(MP_CounterRoutine);
                        }
                        SceneManager.LoadScene("Menu");
                    }));

 
                break;
            case "MPExitDialog_No":
                MPExitDialog.SetActive(false);
                break;
            case "MP_Exit":
                MPExitDialog.SetActive(true);
                break;

            #endregion

            #region Multiplayer toturial_secondary
            // With no tickets, the player is told so, the server gets FightAgain_No and the dialog
            // closes. Otherwise the server gets FightAgain_Yes and the loading overlay stays up.
            // This path does not deduct a ticket.
            case "FightAgainDialog_Yes":
                if (GetTicket(false) <= 0)
                {
                    ShowDialog("No Ticket", "You have no tickets");
                    if (!Network_Manager.PlayerIsDisconnectedFromServer)
                    { Network_Manager.instance.SendStringMessage("FightAgain_No"); }
                    Loading.SetActive(false);
                    FightAgainButton.interactable = false;
                    FightAgainDialog.SetActive(false);

                    return;
                }
                if (!Network_Manager.PlayerIsDisconnectedFromServer)
                { Network_Manager.instance.SendStringMessage("FightAgain_Yes"); }
                Loading.SetActive(true);
                FightAgainButton.interactable = false;
                break;
            case "FightAgainDialog_No":
                if (!Network_Manager.PlayerIsDisconnectedFromServer)
                { Network_Manager.instance.SendStringMessage("FightAgain_No"); }
                Loading.SetActive(false);
                FightAgainButton.interactable = false;
                FightAgainDialog.SetActive(false);
                break;

            // A rematch needs at least one ticket. Reading with false also sets the purchase
            // prompt when the balance is empty.
            case "Gameover_FightAgain":
                if (GetTicket(false) <= 0)
                {
                    ShowDialog("No Ticket", "You have no tickets");
                    return;
                }


                // An AI rematch spends one ticket and sets MP_AI_FightAgain so the same AI name
                // returns, then reloads the stored AI level. Errors while spending or stopping the
                // counter are logged, and the scene still loads.
                if (isOnlineWithAI)
                {
                    MP_AI_FightAgain = true;
                    isOnline = false;
                    isOnlineWithAI = true;
                    try
                    {
                        SecurityPlayerPrefs.SetInt("Ticket", GetTicket(true) - 1);
                        PlayerPrefs.Save();
                        if (MP_CounterRoutine != null && MP_CounterRoutine.Current != null)
                        {
                            StopCoroutine(MP_CounterRoutine);
                        }
                    }
                    catch (System.Exception EE)
                    {
                        Debug.Log("Error : " + EE.ToString());
                    }

                    SceneManager.LoadScene("Level" + AIOnlineData.Level.ToString());

                }
                else
                {
                    // A human rematch does nothing if a fight-again request has already arrived
                    // from the opponent. Otherwise it sends SendFightAgain and waits behind the
                    // loading overlay.
                    if (!Network_Manager.PlayerIsDisconnectedFromServer && Network_Manager.instance.OnlineData.IsReceivedFightAgain)
                    {
                        return;
                    }

                    if (!Network_Manager.PlayerIsDisconnectedFromServer)
                    {
                        Network_Manager.instance.SendStringMessage("SendFightAgain");
                    }

                    Loading.SetActive(true);
                    FightAgainButton.interactable = false;
                }

                break;
            #endregion

            #region Multiplayer toturial_primary

            // Cancelling stops the wait timer, so Update will not fall back to an AI match, and
            // the server is told CancelNewMatch if still connected.
            case "MP_WaitingForOpponentCancel":
                OpponentLeaved.SetActive(true);
                WaitingDialog.SetActive(false);
                MP_AI_FightAgain = false;
                isStartedMultiplayerWaitingOpponentTime = false;
                if (!Network_Manager.PlayerIsDisconnectedFromServer)
                {
                    Network_Manager.instance.SendStringMessage("CancelNewMatch");
                }
                break;

            // Starts a new search. It checks tickets, stops the old counter, resets and starts the
            // wait timer with a fresh AI fallback limit, and then either messages an existing
            // Network_Manager or calls Client_Connect(true).
            case "MP_SearchNewMatch":
                MP_AI_FightAgain = false;
                if (GetTicket(false) <= 0)
                {
                    ShowDialog("No Ticket", "You have no tickets");
                    return;
                }

                if (MP_CounterRoutine != null && MP_CounterRoutine.Current != null)
                {
                    StopCoroutine(MP_CounterRoutine);
                }
                WaitingDialogSecondsText.text = "00.00";
                WaitingDialogSecondsTime = 0;
                isStartedMultiplayerWaitingOpponentTime = true;
                OpponentLeaved.SetActive(false);
                WaitingDialog.SetActive(true);
                RandomConAiTime = Random.Range(30f, 40f);
                if (Application.isEditor)
                {
                    RandomConAiTime = 3f;
                }
                if (Network_Manager.IsInstance())
                {
                    if (!Network_Manager.PlayerIsDisconnectedFromServer)
                    {
                        Network_Manager.instance.SendStringMessage("SearchNewMatch");
                    }
                }
                else
                {
                    Network_Manager.instance.Client_Connect(true);
                }
                break;

            #endregion

            #region Dialogs
            case "ErrorDialog_Ok":
                ErrorDialog.SetActive(false);
                break;
            #endregion

            #region LevelCompleted
            case "LevelCompleted_NextLevel":
                if (!isOnline)
                {
                    AdsManager.instance.ShowInterstitial();
                }
                // The level number is everything after the first five characters of the scene
                // name. Example: "Level12" gives 12 and loads "Level13". A name not in that form
                // makes int.Parse throw.
                int currentLevel = int.Parse(SceneManager.GetActiveScene().name.Substring(5)); // substring 5. den sonrasını al diyoruz o yüzden level opcaktır önce

                if (MP_CounterRoutine != null && MP_CounterRoutine.Current != null)
                {
                    StopCoroutine(MP_CounterRoutine);
                }
                SceneManager.LoadScene("Level" + (currentLevel + 1));

                break;
            case "LevelCompleted_Restart":
                if (!isOnline)
                {
                    AdsManager.instance.ShowInterstitial();
                }
                if (MP_CounterRoutine != null && MP_CounterRoutine.Current != null)
                {
                    StopCoroutine(MP_CounterRoutine);
                }
                // Reloads the current scene by name, which creates a new GameManager and resets
                // heartCount.
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);

                break;

            #endregion

            #region Pause_Menu


            case "Pause":
                Pause();
                break;
            case "Pause_MainMenu":
                // Music is stopped before leaving for the menu. The interstitial request after
                // LoadScene still runs because the scene switch completes later in the frame.
                BackgroundMusic.instance.PlayOrStop(false);                

                if (MP_CounterRoutine != null && MP_CounterRoutine.Current != null)
                {
                    StopCoroutine(MP_CounterRoutine);
                }
                SceneManager.LoadScene("Menu");

                if (!isOnline && !isOnlineWithAI)
                {
                    AdsManager.instance.ShowInterstitial();
                }

                break;  
            case "Pause_Settings":
                // Switches the pause menu between its settings area and its main area, requesting
                // an interstitial whenever isOnline is false.
                PauseMenu.SetActive(true);
                Pause_SettingsArea.SetActive(true);
                PauseArea.SetActive(false);

                if (!isOnline)
                {
                    AdsManager.instance.ShowInterstitial();
                }
                break;
            case "Pause_Settings_Back":
                PauseMenu.SetActive(true);
                Pause_SettingsArea.SetActive(false);
                PauseArea.SetActive(true);
                if (!isOnline)
                {
                    AdsManager.instance.ShowInterstitial();
                }
                break;

            case "Pause_Settings_Music":
                // Any nonzero stored value counts as on, and the toggle writes back 0 or 1.
                // Example: a missing key reads as 0, so the first press turns the setting on.
                // SetSettings then refreshes the audio and the buttons.
                bool is_music = (PlayerPrefs.GetInt("isMusic")==0)?false:true;
                if (is_music)
                {
                    PlayerPrefs.SetInt("isMusic", 0);                    
                }
                else
                {
                    PlayerPrefs.SetInt("isMusic", 1);
                }
                SetSettings();

                if (!isOnline)
                {
                    AdsManager.instance.ShowInterstitial();
                }
                break;
            case "Pause_Settings_Sound":
                // Same toggle scheme as music, applied to the isSound key.
                bool is_sound = (PlayerPrefs.GetInt("isSound") == 0) ? false : true;
                if (is_sound)
                {
                    PlayerPrefs.SetInt("isSound", 0);
                }
                else
                {
                    PlayerPrefs.SetInt("isSound", 1);
                }
                SetSettings();
                if (!isOnline)
                {
                    AdsManager.instance.ShowInterstitial();
                }
                break;
            case "Pause_Settings_Vibration":
                // Same toggle scheme, applied to the isVibration key.
                bool is_vibration = (PlayerPrefs.GetInt("isVibration") == 0) ? false : true;
                if (is_vibration)
                {
                    PlayerPrefs.SetInt("isVibration", 0);
                }
                else
                {
                    PlayerPrefs.SetInt("isVibration", 1);
                }
                SetSettings();
                if (!isOnline)
                {
                    AdsManager.instance.ShowInterstitial();
                }
                break;
            #endregion
        }
    }

    /// <summary>
    /// Reads the three preferences, where a missing key counts as off. It mutes or unmutes the
    /// background music and copies sound and vibration into GameSettings statics. Each button is
    /// tinted red-orange with white "On" text when enabled, or white with near-black "Off" text
    /// when disabled.
    /// </summary>
    void SetSettings()
    {
        bool is_music = (PlayerPrefs.GetInt("isMusic") == 0) ? false : true; 
        if (BackgroundMusic.instance)
        {

            BackgroundMusic.instance.MuteAudio(!is_music);
        }
 
        bool is_sound = (PlayerPrefs.GetInt("isSound") == 0) ? false : true;

        bool is_vibration = (PlayerPrefs.GetInt("isVibration") == 0) ? false : true;

        GameSettings.isVibration = is_vibration;
        GameSettings.isSounds = is_sound;

        Settings_MusicImage.color = (is_music) ? new Color32(255, 63, 36, 255) : new Color32(255, 255, 255, 255);
        Settings_MusicText.text = (is_music) ? "On" : "Off";
        Settings_MusicText.color = (is_music) ? new Color32(255, 255, 255, 255) : new Color32(8, 8, 8, 255);

        Settings_SoundImage.color = (is_sound) ? new Color32(255, 63, 36, 255) : new Color32(255, 255, 255, 255);
        Settings_SoundText.text = (is_sound) ? "On" : "Off";
        Settings_SoundText.color = (is_sound) ? new Color32(255, 255, 255, 255) : new Color32(8, 8, 8, 255);

        Settings_VibrationImage.color = (is_vibration) ? new Color32(255, 63, 36, 255) : new Color32(255, 255, 255, 255);
        Settings_VibrationText.text = (is_vibration) ? "On" : "Off";
        Settings_VibrationText.color = (is_vibration) ? new Color32(255, 255, 255, 255) : new Color32(8, 8, 8, 255);


        // Sets mute to the opposite of the sound setting on every entry in GlobalAudioPlayer's
        // list.
        for (int i = 0; i < GlobalAudioPlayer.audioPlayer._list.Count; i++)
        {
            GlobalAudioPlayer.audioPlayer._list[i].mute = !is_sound;
        }

    }
}
