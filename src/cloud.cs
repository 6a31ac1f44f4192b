/*
 * A pooled cloud that, after putMe, drifts horizontally at a given tree height from beyond one
 * screen edge towards beyond the other. If it passes that target untapped, cloudManager takes it
 * back. When pressed, iTween moves it to a stop point near the screen centre. There it rains on
 * the Tree for 20 seconds, dealing power damage per second, then scales to zero and returns itself
 * to cloudManager. init must run before putMe, because it records the screen edges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cloud : MonoBehaviour {
	enum cloudState {
		beforeRain,
		movotoTree,
		raining,
		disappear
	}

	cloudState state = cloudState.beforeRain;

	public GameObject rain;

	Vector3 aimpos;
	Vector3 dir;
	public Animator ani;

	public GameObject sprite;
	public Sprite[] cloudSprite;

	float stayPos;

	float left;
	float right;

	float power;
	public int myHeight;

	public void init() {
		Camera cam = Camera.main;
		// Stores the world x of the top-left and top-right viewport corners at the near clip
		// plane.
		Vector3 corner = cam.ViewportToWorldPoint(new Vector3(0, 1, cam.nearClipPlane));
		left = corner.x;
		corner = cam.ViewportToWorldPoint(new Vector3(1, 1, cam.nearClipPlane));
		right = corner.x;
	}

	void Update() {
		if (state == cloudState.beforeRain) {
			this.transform.Translate(dir * Time.deltaTime, Space.World);
		}
		// The product turns negative once the cloud has passed aimpos along dir: with dir.x of 1,
		// aim x of 8 and position 8.2, it is -0.2. The check runs in every state.
		if (((aimpos.x - this.transform.position.x) * dir.x) < 0) {
			Singleton<cloudManager>.Instance.returnCloud(this.gameObject);
		}
		if (state == cloudState.raining) {
			Singleton<Tree>.Instance.hitted(Time.deltaTime * this.power);

			// Popups are limited to one per second of play time, and powers under 1 show one
			// decimal.
			if(lastHitTextTime + 1 < Singleton<PlayTimeSave>.Instance.playtime) {
				float value = power;
				string powerStr = string.Empty;
				if (value < 1) {
					powerStr = value.ToString("N1");
				} else {
					powerStr = "" + (int)value;
				}
				Singleton<popupTextMaker>.Instance.popupText2(this.hitpos.position, powerStr, Color.green);
				this.lastHitTextTime = Singleton<PlayTimeSave>.Instance.playtime;
			}
		}
	}

    public Transform hitpos;

    float lastHitTextTime;

	public void putMe(int height, float power) {
		// Resets state left from earlier use: the collider disabled by a press, a pending rain
		// timer, and the scale shrunk on disappearing.
		this.GetComponent<Collider>().enabled = true;
		StopCoroutine("rainTimer");
		this.power = power;
		this.myHeight = height;
		this.transform.localScale = new Vector3(1, 1, 1);
		Vector2 randPos = UnityEngine.Random.insideUnitCircle * 0.3f;
		this.state = cloudState.beforeRain;
		this.ani.SetBool("rain", false);
		this.rain.SetActive(false);
		float y = Singleton<TreeVisibleManager>.Instance.height2y(height) + randPos.y - 0.23f;
		// The sprite array needs at least three entries, because the index is 0, 1 or 2.
		this.sprite.GetComponent<SpriteRenderer>().sprite = this.cloudSprite[UnityEngine.Random.Range(0, 3)];
		Vector3 initpos;
		// Even chance of either side; the depth is -4 minus PingPong(y, 1), which keeps z between
		// -4 and -5. The sprite turns 180 degrees about Y when moving right.
		if (UnityEngine.Random.Range(0, 2) == 0) {
			float z = Mathf.PingPong(y, 1);
			initpos = new Vector3(left - 3, y, -4 - z);
			aimpos = new Vector3(right + 3, y, -4 - z);
			this.sprite.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
		} else {
			float z = Mathf.PingPong(y, 1);
			initpos = new Vector3(right + 3, y, -4 - z);
			aimpos = new Vector3(left - 3, y, -4 - z);
			this.sprite.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
		}
		// Stops at the screen centre plus a random offset of up to 0.3.
		stayPos = (right + left) * 0.5f + randPos.x;
		dir = (aimpos - initpos);
		dir = dir.normalized;
		this.transform.position = initpos;
	}
	public void setLayerOrder(int offset) {
		// Adds the offset to the sorting order of every renderer below the root, but not the
		// root's own.
		Transform[] objects = GetComponentsInChildren<Transform>();
		foreach (Transform obj in objects) {
			if (obj != obj.root) {
				Renderer each = obj.GetComponent<Renderer>();
				if (each != null) {
					each.sortingOrder += offset;
				}
			}
		}
	}
	void onStayPointArrive() {
		this.state = cloudState.raining;
		rain.SetActive(true);
		this.ani.SetBool("rain", true);
		// Started by name so that putMe can cancel it with StopCoroutine("rainTimer").
		StartCoroutine("rainTimer");
	}
	IEnumerator rainTimer() {
		yield return new WaitForSeconds(20f);
		this.ani.SetBool("rain", false);
		this.rain.SetActive(false);
		this.state = cloudState.disappear;
		Hashtable hash = new Hashtable();
		hash.Add("scale", Vector3.zero);
		// iTween calls onCloudDisappeared by name when the scale reaches zero.
		hash.Add("oncomplete", "onCloudDisappeared");
		iTween.ScaleTo(this.gameObject, hash);
	}
	void onCloudDisappeared() {
		this.gameObject.SetActive(false);
		Singleton<cloudManager>.Instance.returnCloud(this.gameObject);
	}
	void OnPress(bool isdown) {
		if (isdown) {
			// The collider stays off so the cloud cannot be shot again until putMe re-enables it.
			this.GetComponent<Collider>().enabled = false;
			this.shoot();
		}
	}
	public void shoot() {
		// Leaving beforeRain stops the per-frame drift, so iTween alone moves it.
		state = cloudState.movotoTree;
		Hashtable hash = new Hashtable();
		hash.Add("position", new Vector3(stayPos, this.transform.position.y, this.transform.position.z));
		hash.Add("oncomplete", "onStayPointArrive");
		iTween.MoveTo(gameObject, hash);
	}
}
