/*
 * Sends ArrowMass to TutorialSteps and its children on start.
 */
using UnityEngine;

[System.Serializable]
public class ArrowMassTutorial : MonoBehaviour
{    
    public void Start()
    {
        GameObject.Find("TutorialSteps").BroadcastMessage("ArrowMass");
    }
    
	public void Main(){}
}
