/*
 * Converts a pixel rectangle in a texture 1800 pixels across into UVs on this object's mesh at
 * startup, then removes itself.
 */
using UnityEngine;

public class SkriptaZaBoje1 : MonoBehaviour {
	
	public float pocetnaX;
	public float pocetnaY;
	public float velicinaX;
	public float velicinaY;
	
	private int velicinaslike = 1800;
	
	// Use this for initialization
	void Start () {
	

	// A start of 900 pixels becomes 0.5.
	pocetnaX = pocetnaX/velicinaslike;
	pocetnaY = pocetnaY/velicinaslike;
	
	velicinaX = velicinaX/velicinaslike;
	velicinaY = velicinaY/velicinaslike;
	
	Mesh mesh;
	
	MeshFilter meshFilter = (MeshFilter)this.gameObject.GetComponent("MeshFilter");
	
	mesh = meshFilter.mesh;
	
	Vector2 a = new Vector2(pocetnaX , pocetnaY);
	Vector2 b = new Vector2(pocetnaX+velicinaX, pocetnaY);
	Vector2 c = new Vector2(pocetnaX , pocetnaY+velicinaY);
	Vector2 d = new Vector2(pocetnaX + velicinaX , pocetnaY+velicinaY);
	// The corners go in order a, b, c, d, which has to match the mesh's vertex order.
	mesh.uv = new Vector2[] {a,b,c,d};
		
	Destroy(this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
