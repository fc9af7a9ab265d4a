/*
 * Stage 0 spawning uses two Invoke loops that reschedule themselves while the player has life.
 * They create enemies from prefabs 0 and 1 while the number of Enemy-tagged objects is below
 * _maxEnemy. _maxEnemy starts at 3 and grows by one every 5 seconds up to _MAX_ENEMY.
 */
using UnityEngine;

public class ScenePlayStage0 : ScenePlayStage {
  int _maxEnemy;

  protected void Start() {
    base.Start();
    enemyStart0();
    enemyStart1();

    _maxEnemy = 3;
    maxEnemy();
  }

  // enemy create max value
  void maxEnemy() {
    if (_maxEnemy < _MAX_ENEMY) {
      Invoke("maxEnemy", 5);
      _maxEnemy++;
    }
  }

  // enemy start 0
  void enemyStart0() {
    // The delay shrinks by one second per spawn, from 30 seconds down to a floor of 10.
    int val = 30 - _countEnemyStart;
    if (val < 10) {
      val = 10;
    }

    if (_player._life > 0) {
      Invoke("enemyStart0", val);
    }

    // Prefab 0 waits until three enemies have spawned. Spawns from either loop count toward that,
    // since both raise _countEnemyStart.
    if (_countEnemyStart < 3) {
      return;
    }

    if (GameObject.FindGameObjectsWithTag("Enemy").Length < _maxEnemy) {
      Instantiate(_prefabEnemys[0], _pointEnemyStarts[getEnemyStartIndex()], Quaternion.identity);
      _countEnemyStart++;
    }
  }

  // Enemy start 1
  void enemyStart1() {
    if (_player._life > 0) {
      Invoke("enemyStart1", 4.9f);
    }

    if (GameObject.FindGameObjectsWithTag("Enemy").Length < _maxEnemy) {
      int index = getEnemyStartIndex();
      Instantiate(_prefabEnemys[1], _pointEnemyStarts[index], Quaternion.identity);
      _countEnemyStart++;
    }
  }
}
