/*
 * Detects a close shave, where the car enters a trigger tagged CloseShave and leaves that same
 * trigger with a speed of at least 10 both on entry and on exit. Entry records the collider and
 * its speed, and slowing to 10 or below while inside cancels the pass. A qualifying exit by the
 * main player's main car credits four WallTapper achievements and shows the manager's label for 2
 * seconds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CheckCloseShave : MonoBehaviour 
{
  public Collider carCollider; 
  public float finalDistance = 10.0f;
  public float checkingDistance = 20.0f;

  public int currentIndex = -1;
  public string childToSpawn = "AngleOfAttack";

  private float enterSpeed = 0.0f;
  private float exitSpeed = 0.0f;
  private Collider lastCollider;
  public List<CloseShaveObject> allCloseShaves;
  public CloseShaveManager closeShaveManager;
  CarOwner owner;

  void Start()
  {
    owner = gameObject.GetComponent<CarOwner>();
  }

  // Update is called once per frame
  void Update () 
  {
  }

void OnTriggerEnter(Collider collider)  
{
  if (collider.tag == "CloseShave")
  {
    lastCollider = collider;
    // Entry speed is kept so the exit check can require both ends of the pass to be fast.
    enterSpeed = rigidbody.velocity.magnitude;
  }
}

void OnTriggerExit(Collider collider)
{
  if (collider.tag == "CloseShave"
    &&  collider == lastCollider)
  {
    exitSpeed = rigidbody.velocity.magnitude;
    if (exitSpeed >= 10.0f
      && enterSpeed >= 10.0f)
    {
      PelriVio.GameSession gameSession = GameSessionManager.Current;
      // Only the main player's main car earns credit; other cars passing through are ignored.
      if (owner.UserIndex == gameSession.MainPlayer.Index
        && owner.CarIndex == gameSession.MainPlayer.MainCar.Index)
      {
        gameSession.AchievementCompleted(owner.UserIndex, owner.CarIndex, "WallTapper", 1);
        gameSession.AchievementCompleted(owner.UserIndex, owner.CarIndex, "WallTapperAchievement1", 1);
        gameSession.AchievementCompleted(owner.UserIndex, owner.CarIndex, "WallTapperAchievement2", 1);
        gameSession.AchievementCompleted(owner.UserIndex, owner.CarIndex, "WallTapperAchievement3", 1);

        if (closeShaveManager != null)
        {
          closeShaveManager.ShowLabel(2.0f);
        }
      }
    }
  }
}

void OnTriggerStay(Collider collider) 
{
  if (collider.tag == "CloseShave"
    && collider == lastCollider)
  {
    float speed = rigidbody.velocity.magnitude;
    // Slowing to 10 or below inside the trigger clears lastCollider, so the later exit no longer
    // matches and no achievement is given.
    if (speed <= 10.0f)
    {
      Reset();
    }
  }
}

void Reset()
{
  lastCollider = null;
  enterSpeed = 0.0f;
  exitSpeed = 0.0f;
}
}
