/*
 * Base class for stage spawners. Start finds the Player, hands it the rain prefab, and caches the
 * positions of every PointEnemyStart-tagged object. getEnemyStartIndex returns a random spawn
 * point that is not the one nearest the player.
 */
using UnityEngine;

public class ScenePlayStage : MonoBehaviour {
  public GameObject[] _prefabEnemys;
  protected int _countEnemyStart;
  protected Vector3[] _pointEnemyStarts;
  public GameObject _prefabRain;
  protected Transform _trPlayer;
  protected Player _player;
  protected int _MAX_ENEMY = 20;

  protected void Start() {
    _player = GameObject.Find("Player").GetComponent<Player>();
    _player.setWeather(_prefabRain);

    _trPlayer = _player.transform;

    GameObject[] points = GameObject.FindGameObjectsWithTag("PointEnemyStart");
    _pointEnemyStarts = new Vector3[points.Length];
    int i = 0;
    foreach (GameObject obj in points) {
      _pointEnemyStarts[i] = obj.transform.position;
      i++;
    }
  }

  protected int getEnemyStartIndex() {
    float d = 100000;
    float newD;
    int i = 0;
    int index = 0;

    foreach (Vector3 point in _pointEnemyStarts) {
      newD = Vector3.Distance(point, _trPlayer.position);
      if (newD < d) {
        d = newD;
        index = i;
      }
      i++;
    }

    // If the random pick is the nearest point, the next index is used instead, wrapping from the
    // last index to 0. For example, with 3 points and point 2 nearest, a pick of 2 becomes 0.
    i = Random.Range(0, _pointEnemyStarts.Length);
    if (i == index) {
      if (++i == _pointEnemyStarts.Length) {
        i = 0;
      }
    }

    return i;
  }
}
