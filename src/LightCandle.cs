/*
 * Controls a candle that is unlit when on is 0. Enabling it hides the flame after 0.4 s. Clicking
 * it relights the candle, fading the emission and the point light up over about one second.
 */
using System.Collections;
using UnityEngine;

public class LightCandle : MonoBehaviour
{
public GameObject flameHolder;
public int on = 1;
public Light pointlight;

private bool onToggle = true;

public void OnEnable () {
if (on == 0)
StartCoroutine(disableLight());
}

public void OnMouseDown () {
if (on == 0)
{
// Setting on first makes any later click do nothing.
on = 1;
StartCoroutine(SetFloatFunction());
StartCoroutine(FadeLight());
}
}

public IEnumerator SetFloatFunction () {
flameHolder.SetActiveRecursively(true);
float t = 0;
while (t <= 1.0f) {
renderer.material.SetFloat("_EmisStr", t);
t += Time.deltaTime;
yield return null;
}
}

public IEnumerator FadeLight() {
float l = 0;
while (l <= 1.0f) {
	pointlight.intensity = l;
	l += Time.deltaTime;
	yield return null;
	Debug.Log("hello Light");
	}
}

public IEnumerator disableLight () {
yield return new WaitForSeconds (0.4f);
flameHolder.SetActiveRecursively(false);
renderer.material.SetFloat("_EmisStr", 0);
}
}
