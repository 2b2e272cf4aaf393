using UnityEngine;

namespace PelriVio
{
    /// <summary>
    /// Has no behavior of its own; everything comes from GameLogic.
    /// </summary>
    public class AssignmentConeLogic : GameLogic
    {
        // Use this for initialization
        void Start()
        {
		
        }
	
        // Update is called once per frame
        void Update()
        {
		
        }
    }
}
