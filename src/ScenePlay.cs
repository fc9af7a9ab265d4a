/*
 * Runs a play scene. It starts the music and hides the banner on load, and pauses on Escape by
 * freezing timeScale and opening a popup. On game over it shows a score popup, submits the score
 * and unlocks achievements by score threshold. Both popups get a DelageteP, which shows the banner
 * when it is created and sets timeScale back to 1 for each button it handles. startItem spawns a
 * random item prefab.
 */
using UnityEngine;

public class ScenePlay : MonoBehaviour {
  public static int _stage;
  public AudioSource _music;
  public GameObject[] _prefabItems;
  public GameObject _prefabPopup1;
  public GameObject _prefabPopup2;
  bool _isGameOver;
  public Platform _platform;

  void Awake() {
    _music.Play();
    _platform.bannerVisible(false);
  }

  void Update() {
    if (Input.GetKeyDown(KeyCode.Escape)) {
      clickPause();
    }
  }

  public void clickPause() {
    if (_isGameOver) {
      return;
    }

    // A timeScale of 0 means the game is already paused, so pressing Escape again does not open a
    // second popup.
    if (Time.timeScale == 0) {
      return;
    }
    
    Time.timeScale = 0;

    GameObject obj = Instantiate(_prefabPopup2) as GameObject;
    NGUIPopup0 popup = obj.GetComponent<NGUIPopup0>();
    popup.setDelegate(new DelageteP(_platform));
    popup.setText("PAUSE");
  }

  public void gameOver(int stage, int score) {
    _isGameOver = true;

    GameObject obj = Instantiate(_prefabPopup1) as GameObject;
    NGUIPopup0 popup = obj.GetComponent<NGUIPopup0>();
    popup.setDelegate(new DelageteP(_platform));
    popup.setText("Score "  + score);

    _platform.submitScore(stage, score);

    // Each threshold is checked on its own, so a score of 720 on stage 0 unlocks achievements 3,
    // 2, 1 and 0, while on any other stage the bars are lower and 720 unlocks all five.
    if (stage == 0) {
      if (score >= 1000) {
        _platform.unlockAchievement(4);
      }
      if (score >= 700) {
        _platform.unlockAchievement(3);
      }
      if (score >= 500) {
        _platform.unlockAchievement(2);
      }
      if (score >= 300) {
        _platform.unlockAchievement(1);
      }
      if (score >= 100) {
        _platform.unlockAchievement(0);
      }
    }
    else {
      if (score >= 700) {
        _platform.unlockAchievement(4);
      }
      if (score >= 500) {
        _platform.unlockAchievement(3);
      }
      if (score >= 300) {
        _platform.unlockAchievement(2);
      }
      if (score >= 100) {
        _platform.unlockAchievement(1);
      }
      if (score >= 50) {
        _platform.unlockAchievement(0);
      }
    }
  }

  public void startItem(Vector3 point) {
    if (_prefabItems.Length > 0) {
      // An item spawns only while no ItemBullet-tagged object exists.
      if (GameObject.FindGameObjectsWithTag("ItemBullet").Length < 1) {
        GameObject itemPrefab = _prefabItems[Random.Range(0, _prefabItems.Length)];
        Instantiate(itemPrefab, point, Quaternion.identity);
      }
    }
  }

  /// <summary>
  /// The constructor shows the banner, which only the resume button (index 2) hides again.
  /// </summary>
  class DelageteP : DelegatePopup {
    Platform _p;

    public DelageteP(Platform p) {
      _p = p;
      _p.bannerVisible(true);
    }

    /// <summary>
    /// Index 0 replays the stage held in the static _stage, 1 goes home and 2 resumes. Each of
    /// these sets timeScale back to 1, which undoes the pause; any other index changes nothing.
    /// </summary>
    public void onClick(int index) {
      if (index == 0) {
        Time.timeScale = 1;
        GameMain.scenePlay(_stage);
        _p.displayInterstitial(false);
      }
      else if (index == 1) {
        Time.timeScale = 1;
        GameMain.sceneHome();
        _p.displayInterstitial(false);
      }
      else if (index == 2) {
        Time.timeScale = 1;
        _p.bannerVisible(false);
      }
    }
  }
}
