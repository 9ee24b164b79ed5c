/*
 * Draws a flickering lightning line with the attached LineRenderer toward whatever the weapon
 * camera faces. Each fixed step, UpdateDis raycasts from that camera, resizes the vertex arrays to
 * the hit distance and turns this object to the hit point. FixedUpdate then slerps every vertex
 * from oldPos to newPos, and UpdateVectors picks new random targets once curTime reaches delay.
 * dis holds the length in units, while the arrays hold dis*disMultiplier vertices.
 */
using UnityEngine;
	
	public class AmmoThunderbolt : Ammo {
		
	private LineRenderer lineRenderer;
	private bool runWhileOutOfSight;
	
public float width = 0.5f;
	public float speed = 30;
	public float jump = 0.75f;
	public int maxDistance = 100;
	public float delay = 10;
	public Color color = Color.white;
	private int disMultiplier = 6; //Multiply that number from the vertexes and line distance to increse effect without lowering speed
	private int dis = 10;
	
	private Vector3[] oldPos;
	private Vector3[] curPos;
	private Vector3[] newPos;
	
	private Transform myTrans;
	private int i;
	
	private float curTime;
	private bool updateDistance = true;
	
	private bool clampStart = true;
	private bool clampEnd = true;
	
	private WeaponManager wManager;
	private WeaponBase wBase;
	private GameObject wCamera;
	
	public void Start () {
		
		Globals.DEBUG_LOG("********************LIGHTNING AMMO START*************************");
		wManager = GameObject.Find("WeaponManager").GetComponent<WeaponManager>();
		wBase = wManager.weaponsInUse[wManager.weaponToSelect].GetComponent<WeaponBase>();
		wCamera = GameObject.FindGameObjectWithTag("WeaponCamera");
		Globals.DEBUG_LOG(wManager+" : "+wBase+" : "+wCamera);
		
		dis *= disMultiplier; //Mutiply dis so we can use a another ammount of vertexes and lines
		
		Color myColor = color;
myColor.a = 1;
myTrans = transform;
lineRenderer = GetComponent<LineRenderer>();
lineRenderer.SetColors(myColor, myColor);
lineRenderer.SetWidth(width, width);
lineRenderer.SetVertexCount(dis);
oldPos = new Vector3[dis];
curPos = new Vector3[dis];
newPos = new Vector3[dis];

dis /= disMultiplier; //revert back disMultiplier

UpdateVectors();
	}
	
	void FixedUpdate () {
		
		if(updateDistance) UpdateDis();
		
		// Inside FixedUpdate, Time.deltaTime is the fixed step: with speed 30, delay 10 and a 0.02
		// s step, curTime gains 0.6 per step and passes delay on the 17th, which starts a new
		// shape.
		curTime += speed*Time.deltaTime;
		
		if(curTime >= delay){
			i = 0;
			UpdateVectors();
			curTime = 0;
		} else {
			while(i < dis*disMultiplier){
				curPos[i] = Vector3.Slerp(oldPos[i], newPos[i], curTime/delay);
				lineRenderer.SetPosition(i,curPos[i]);
				i++;
			}
			i=0;
		}
	}
	
	/// <summary>
	/// Current positions become the start points, so the next slerp continues from where the line
	/// already is.
	/// </summary>
	private void UpdateVectors(){
		for(int k=0;k <dis*disMultiplier;k++){
			newPos[k] = new Vector3(Random.Range(-jump, jump), Random.Range(-jump, jump), k/(float)disMultiplier);
			curPos[k].z = newPos[k].z;
			oldPos[k] = curPos[k];
		}
		
		newPos[0] = Vector3.zero;
		if(dis > 2) newPos[dis*disMultiplier-1] = new Vector3(0,0,dis-1/(float)disMultiplier); // this three lines make the first and the last vertex arent move around
		curPos[0].z = newPos[0].z/disMultiplier;
		curPos[dis*disMultiplier-1].z = newPos[dis*disMultiplier-1].z;
		oldPos[0] = curPos[0];
		oldPos[dis*disMultiplier-1] = curPos[dis*disMultiplier-1];
	}
	
	private void UpdateDis(){
		RaycastHit hit;
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		
		Vector3[] myOldPos = oldPos;
		Vector3[] myCurPos = curPos;
		Vector3[] myNewPos = newPos;
		
		Vector3 wcPos = wCamera.transform.position;
		Vector3 wcDir = wCamera.transform.forward;
		
		if(Physics.Raycast(wcPos, wcDir, out hit, maxDistance)){
			// A hit at 12.3 units gives round(13.3) = 13, so 78 vertices, and dis becomes 13; a
			// miss gives maxDistance*disMultiplier vertices aimed at a point maxDistance ahead of
			// the camera.
			dis = (int)Mathf.Round(hit.distance+1)*disMultiplier;

			oldPos = new Vector3[dis];
			curPos = new Vector3[dis];
			newPos = new Vector3[dis];
			lineRenderer.SetVertexCount(dis);
			dis /= disMultiplier;
		} else {
			hit.point = wcPos + wcDir * maxDistance;
			dis = maxDistance*disMultiplier;
			
			oldPos = new Vector3[dis];
			curPos = new Vector3[dis];
			newPos = new Vector3[dis];
			lineRenderer.SetVertexCount(dis);
			dis /= disMultiplier;
		}
		
		// Copies the old vertices over so the bolt keeps its shape when its length changes; a
		// shorter bolt drops its tail, and a longer one gets random tail vertices from
		// FixNewVectors.
		for(int k=0;k<myNewPos.Length && k<newPos.Length;k++){
			oldPos[k] = myOldPos[k];
			curPos[k] = myCurPos[k];
			newPos[k] = myNewPos[k];
		}
		
		if(myNewPos.Length < newPos.Length){
			FixNewVectors(myNewPos.Length);
		}
		
		transform.LookAt(hit.point);
	}
	
	private void FixNewVectors(int end){
			for(int k=end;k<newPos.Length;k++){
			newPos[k] = new Vector3(Random.Range(-jump, jump), Random.Range(-jump, jump), k/(float)disMultiplier);
			curPos[k].z = newPos[k].z;
			oldPos[k] = curPos[k];
		}
			
	}
}
