/*
 * Tracks which cars are inside a door area and drives the Door_Opening object's animations.
 * AddOccupant creates the occupant list, and until it runs OpenDoor, AddOccupents and exit
 * handling do nothing. OpenDoor gathers every session car's CarOwner and plays OpenDoor at the
 * game time speed, while each car leaving removes itself and the door closes once none remain.
 */
using UnityEngine;
using System.Collections.Generic;

public class DoorTrigger : MonoBehaviour {
  List<CarOwner> occupants;

	void OnTriggerExit(Collider collider)
  {
    if (occupants == null)
    {
      return;
    }

    // The collider must sit two levels below the object that holds CarOwner.
    Transform parent = collider.transform.parent;
    CarOwner owner = parent != null && parent.parent != null ? parent.parent.gameObject.GetComponent<CarOwner>() : null;
    if (owner)
    {
      if (occupants.Contains(owner))
      {
        occupants.Remove(owner);
      }
    }

    // This check runs even when the exiting collider matched no occupant, so any exit while the
    // list is empty starts CloseDoor unless it is already playing.
    if (occupants.Count == 0)
    { 
      GameObject door_opening = GameObject.Find ("Door_Opening");
      if(door_opening != null && !door_opening.animation.IsPlaying ("CloseDoor"))
        door_opening.animation.Play ("CloseDoor");
    }
  }

	void OnTriggerEnter (Collider collider){ 
    
  }

  public void AddOccupents ()
  {
    if (occupants == null)
    {
      return;
    }

    PelriVio.GameSession gameSession = GameSessionManager.Current;

    for (int i = 0; i < gameSession.Players.Count; ++i)
    {
      for (int j = 0; j < gameSession.Players[i].CarsData.Count; ++j)
      {
        CarOwner owner = gameSession.Players[i].CarsData[j].owner;
        if (owner)
        {
          // The Contains check keeps each owner once, so repeated OpenDoor calls don't grow the
          // list.
          if (!occupants.Contains(owner))
          {
            occupants.Add(owner);
          }
        }
      }
    }
  }

  public void OpenDoor()
  {
     AddOccupents();
    if (occupants == null)
      return;

    if (occupants.Count > 0)
    {
      GameObject door_opening = GameObject.Find("Door_Opening");
      if (door_opening != null && !door_opening.animation.IsPlaying("OpenDoor"))
      {
        door_opening.animation.Play("OpenDoor");
       

        PelriVio.GameSession gameSession = GameSessionManager.Current;
        if (gameSession != null)
        {
          door_opening.animation["OpenDoor"].speed = gameSession.GameTimeSpeed;
        }
      }   
    }
  }

  public void AddOccupant(CarOwner owner)
  { 
    if (occupants == null)
    {
      occupants = new List<CarOwner>();
    }

    // Unlike AddOccupents, this adds the owner without a duplicate check.
    occupants.Add(owner);
  }
}
