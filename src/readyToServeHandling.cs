/*
 * Shows a cupcake1 counter read from PlayerPrefs if that cupcake was bought, and otherwise hides
 * the cupcake1 child. In offline mode, Update respawns a cupcake1 under its place on every frame
 * where the stored count is positive and none exists.
 */
using UnityEngine;

public class readyToServeHandling : MonoBehaviour {

	public GameObject cupcake_place1,cupcake_place2;
	public GameObject cupcake1_p,cupcake2_p;
	DataEntry DE;
	GameObject cupcake1,cupcake2;
	void Start () {
		if(PlayerPrefs.GetInt ("isCupcake1Bought")==1)
		{	
			DE=GameObject.Find("PlayMode").GetComponent<DataEntry>();
			// Raises the count text's renderer to sorting order 50 so it can be ordered against
			// sprites.
			this.transform.FindChild("cupcake1/count").GetComponent<MeshRenderer>().sortingOrder=50;
			this.transform.FindChild("cupcake1/count").GetComponent<TextMesh>().text=PlayerPrefs.GetInt ("cupcake1_count").ToString();
		}
		else
			this.transform.FindChild("cupcake1").gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(GamePlayHandling.isOfflineMode)
		{
			// Because cupcake1 becomes null again once the spawned cupcake is destroyed, a new one
			// appears on the next frame while the stored count stays above zero.
			if(PlayerPrefs.GetInt ("isCupcake1Bought")==1 && PlayerPrefs.GetInt ("cupcake1_count")>0 && cupcake1==null)
				creat_cupcake1();
		}
	}
	/// <summary>
	/// Parents the instance to its place so it follows that object; the fixed name lets other code
	/// find it.
	/// </summary>
	void creat_cupcake1()
	{
		cupcake1=Instantiate(cupcake1_p);
		cupcake1.transform.position=cupcake_place1.transform.position;
		cupcake1.transform.parent=cupcake_place1.transform;
		cupcake1.name="cupcake1";
	}
	/// <summary>
	/// Same as creat_cupcake1, using the second place and prefab.
	/// </summary>
	void creat_cupcake2()
	{
		cupcake2=Instantiate(cupcake2_p);
		cupcake2.transform.position=cupcake_place2.transform.position;
		cupcake2.transform.parent=cupcake_place2.transform;
		cupcake2.name="cupcake2";
	}
}
