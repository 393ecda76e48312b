/*
 * Simulates an engine that is turned by a crank through a hinge joint motor. While the crank is
 * not dragged, the motor coasts with zero force. It fires once the hinge spins faster than
 * igniteVelocity, ramps its force from startForce to endForce, and stalls below chokeVelocity.
 * While the crank is dragged, the hinge follows the crank's speed. A sound can start each time the
 * part's up vector swings back to positive.
 */
using System.Collections;
using UnityEngine;

public class Motor : MonoBehaviour
{
public float startForce;
public float endForce;
public float igniteVelocity;
public float chokeVelocity;
public AudioClip[] engineSounds;
private float revMultiplier;
public float targetRev;
public bool isRunning;
public bool canPlay = true;
public bool startable;
public GameObject crank;

public void Start ()
{
// JointMotor is a struct, so each change is made on a copy and then written back.
JointMotor startMotor = hingeJoint.motor;
startMotor.force = startForce;
hingeJoint.motor = startMotor;
startMotor = hingeJoint.motor;
startMotor.targetVelocity = targetRev;
hingeJoint.motor = startMotor;
// The inverse is stored, so a crank revMultiplier of 2 halves the speed that is passed on.
revMultiplier = 1/crank.GetComponent<Crank>().revMultiplier;
}

public void FixedUpdate ()
{
//ai *********************************************************

if(crank.GetComponent<Crank>().isDragged !=  true)
{
JointMotor aiMotor = hingeJoint.motor;
aiMotor.targetVelocity = targetRev;
hingeJoint.motor = aiMotor;

//starten
if (hingeJoint.velocity > igniteVelocity && isRunning == false && startable == true)
{
// Setting isRunning here keeps the ramp coroutine from being started again on every step.
isRunning = true;
StartCoroutine(AddVelocity());
}

//würgen
if (hingeJoint.velocity < chokeVelocity)
{
//ausschalten
JointMotor chokeMotor = hingeJoint.motor;
// A stall cuts the force to zero, which also makes the ramp coroutine quit.
chokeMotor.force = 0;
hingeJoint.motor = chokeMotor;
isRunning = false;
}
//winde
if (isRunning != true)
{
// Whenever the engine isn't running, the force stays 0, so the hinge only coasts.
JointMotor idleMotor = hingeJoint.motor;
idleMotor.force = 0;
hingeJoint.motor = idleMotor;
isRunning = false;
}
}

//player *********************************************************
if(crank.GetComponent<Crank>().isDragged == true)
{
// For example, a crank velocity of 300 with revMultiplier 1 gives a target of 300, and the force
// of 10000 pushes the hinge hard toward that speed.
float revPlayer = crank.hingeJoint.velocity * revMultiplier;
JointMotor playerMotor = hingeJoint.motor;
playerMotor.targetVelocity = revPlayer;
hingeJoint.motor = playerMotor;
playerMotor = hingeJoint.motor;
playerMotor.force = 10000;
hingeJoint.motor = playerMotor;
}

//schallerzeugung

if (transform.up.y >= 0 && canPlay == true) 
	PlaySound();
// Re-arms the sound once the part turns past level, so at most one sound starts per turn.
if (transform.up.y <= 0) 
	canPlay = true;	
}

//starten
public IEnumerator AddVelocity ()
{
	float t = 0.0f;
	while(t <= 1.0f)
		{
		float rampForce = Mathf.Lerp(startForce, endForce, t);
		JointMotor rampMotor = hingeJoint.motor;
		rampMotor.force = rampForce;
		hingeJoint.motor = rampMotor;
		// t grows by 0.2 per second, so the full ramp takes about five seconds.
		t += Time.deltaTime * 0.2f;
		// A stall ends the ramp here.
		if(hingeJoint.velocity < chokeVelocity) yield break;
		yield return null;
		}
}

//schallen
public void PlaySound ()
{
// If a clip is still playing, canPlay stays true and the sound is tried again on the next step.
if (audio.isPlaying == false)
{
audio.clip = engineSounds[Random.Range(0,engineSounds.Length)];
// The pitch rises with hinge speed. At a velocity of 300 it falls between 0.4 and 0.5.
audio.pitch = Mathf.Max (0.2f, Random.Range (0.2f + hingeJoint.velocity/1500, 0.3f + hingeJoint.velocity/1500));
audio.Play();
canPlay = false;
}
}
}
