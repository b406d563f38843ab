/*
 * Once at start, passes the GUITexture's pixel inset through Utils.getX for x and width and
 * through Utils.getY for y and height.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour
{
	private GUITexture texture;

	// Use this for initialization
	private void Start()
	{
		this.texture = this.transform.GetComponent<GUITexture>();
		this.texture.pixelInset = new Rect(Utils.getX(this.texture.pixelInset.x), Utils.getY(this.texture.pixelInset.y), Utils.getX(this.texture.pixelInset.width), Utils.getY(this.texture.pixelInset.height));
	}
}
