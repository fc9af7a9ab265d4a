/*
 * Stage 1 spawning. Start caches the item spawn points and flying-enemy spawn points alongside the
 * base ground points. After that, one loop runs every second while the player has life. On each
 * tick, if no ItemBullet exists, it asks ScenePlay to spawn an item. It also spawns an enemy
 * whenever the count is below _maxEnemy, which rises by one every 10 seconds from 3 to _MAX_ENEMY.
 */
using UnityEngine;

public class ScenePlayStage1 : ScenePlayStage {
  Vector3[] _pointItemStart;
  int _indexPointItem;

  Vector3[] _pointEnemyStartFlys;
  int _maxEnemy;

  protected void Start() {
    base.Start();

    GameObject[] points = GameObject.FindGameObjectsWithTag("PointItemStart");
    _pointItemStart = new Vector3[points.Length];
    int i = 0;
    foreach (GameObject obj in points) {
      _pointItemStart[i] = obj.transform.position;
      i++;
    }

    points = GameObject.FindGameObjectsWithTag("PointEnemyStartFly");
    _pointEnemyStartFlys = new Vector3[points.Length];
    i = 0;
    foreach (GameObject obj in points) {
      _pointEnemyStartFlys[i] = obj.transform.position;
      i++;
    }

    _maxEnemy = 3;
    enemyStart();
    maxEnemy();
  }

  // enemy create max value
  void maxEnemy() {
    if (_maxEnemy < _MAX_ENEMY) {
      Invoke("maxEnemy", 10);
      _maxEnemy++;
    }
  }

  // enemy start
  void enemyStart() {
    if (_player._life > 0) {
      Invoke("enemyStart", 1);
    }

    if (GameObject.FindGameObjectsWithTag("ItemBullet").Length == 0) {
      int index = Random.Range(0, _pointItemStart.Length);
      // The point used last time is skipped by moving to the next index, wrapping to 0.
      if (index == _indexPointItem) {
        if (++index == _pointItemStart.Length) {
          index = 0;
        }
      }
      _indexPointItem = index;

      GameObject.Find("Scene").GetComponent<ScenePlay>().startItem(_pointItemStart[index]);
    }

    if (GameObject.FindGameObjectsWithTag("Enemy").Length < _maxEnemy) {
      int index = getEnemyStartIndex();

      int n;
      // Enemy types unlock by spawn count. The first 25 spawns are all type 0, the next 25 draw
      // from every prefab but the last, and later spawns draw from all of them. With three
      // prefabs, counts 25 to 49 give n of 0 or 1.
      if (_countEnemyStart < 25) {
        n = 0;
      }
      else if (_countEnemyStart < 50) {
        n = Random.Range(0, _prefabEnemys.Length - 1);
      }
      else {
        n = Random.Range(0, _prefabEnemys.Length);
      }

      if (n == 0) {
        Instantiate(_prefabEnemys[0], _pointEnemyStarts[index], Quaternion.identity);
      }
      else if (n == 1) {
        // The flying type uses the index chosen from the ground points, so _pointEnemyStartFlys
        // needs at least as many entries.
        Instantiate(_prefabEnemys[1], _pointEnemyStartFlys[index], Quaternion.identity);
      }
      else {
        Instantiate(_prefabEnemys[2], _pointEnemyStarts[index], Quaternion.identity);
      }
      _countEnemyStart++;
    }
  }
}
