/*
 * Turns a held left mouse button into digging of tagged blocks, and fills the empty grid cells
 * around each dug block with random ore. Update counts the seconds the button is held and calls
 * Run each time the count reaches drillTime, while OnGUI shows that count as a percentage. Run
 * raycasts from the camera through the cursor and works out which face of a unit-cube mesh was
 * hit. It passes that face to getBlockSides and shares the hit itself through the hitGlobal field.
 * getBlockSides spawns ores, reports the block's tag to the player and destroys the block, after
 * which Run places the blank prefab where it stood.
 */
using UnityEngine;

[System.Serializable]
public class BlockInstantiate : MonoBehaviour {
	/// <summary>
	/// Prefabs to spawn as new blocks, chosen through getOre; an empty array makes Random.Range(0,
	/// 0) return 0, and ores[0] then throws on the first spawn.
	/// </summary>
	public GameObject[] ores;
	/// <summary>
	/// Receives the AddInv message carrying the dug block's tag; its z position is also used as the
	/// z of the screen point in Run.
	/// </summary>
	public GameObject player;
	public sides blockSides;
	/// <summary>
	/// Prefab instantiated at the dug block's position with identity rotation once getBlockSides
	/// has handled the block.
	/// </summary>
	public GameObject blank;
	/// <summary>
	/// Hit stored by Run and read by getBlockSides for the block's position, tag and object, so
	/// getBlockSides depends on Run having set it just before the call.
	/// </summary>
	private RaycastHit hitGlobal;
	/// <summary>
	/// Seconds the left button has been held without a break since the last dig or release; OnGUI
	/// reads it for the progress label.
	/// </summary>
	private float time;
	[System.NonSerializedAttribute]
	public static int drillTime = 5;

	/// <summary>
	/// Adding Time.deltaTime makes the count frame-rate independent: at 60 fps it grows by about
	/// 0.0167 per frame and reaches 5 after about 300 frames.
	/// </summary>
	public virtual void Update() {
		if (UnityEngine.Input.GetMouseButton(0)) {
			time += 1f * UnityEngine.Time.deltaTime;
			// Fires once time is at or past drillTime. Resetting to 0 instead of subtracting drops
			// any overshoot, so a held button digs roughly once every drillTime seconds.
			if (!(time < drillTime)) {
				this.Run();
				time = 0;
			}
		}
		else {
			// Releasing the button discards all progress, so separate short holds never add up to
			// a dig.
			time = 0;
		}
	}

	public virtual void OnGUI() {
		// The label sits 80 px from the right and 25 px from the bottom. Percent is time times the
		// integer 100 / drillTime, rounded: with drillTime 5 the factor is 20, so 2.5 s shows 50%.
		// A drillTime that does not divide 100 rounds the factor down, for example 3 gives 33.
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 80, UnityEngine.Screen.height - 25, 200, 50), ((("Dig: " + UnityEngine.Mathf.RoundToInt(time * (100 / drillTime))) + "%")));
	}

	/// <summary>
	/// Digs the tagged block under the cursor only when it has a MeshCollider and the hit triangle
	/// matches a face of a unit cube centred on the mesh origin; any other hit does nothing, and
	/// the block is neither destroyed nor surrounded.
	/// </summary>
	public virtual void Run() {
		RaycastHit hit = default(RaycastHit);
		// Builds a ray from the Camera on this GameObject, reached through the Component camera
		// shortcut, through the cursor's screen position.
		Ray ray = this.camera.ScreenPointToRay(new UnityEngine.Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, player.transform.position.z));
		if (UnityEngine.Physics.Raycast(ray, out hit)) {
			// Copied to the field so getBlockSides reads the same hit without a parameter.
			hitGlobal = hit;
			// Debug aid: draws the surface normal at the hit point in the Scene view for 500
			// seconds.
			UnityEngine.Debug.DrawRay(hit.point, hit.normal, UnityEngine.Color.magenta, 500f);
			// Only these ten tags can be dug; any other object under the cursor is ignored, and a
			// new diggable tag has to be added to this condition.
			if (((((((((hit.collider.gameObject.tag == "Stone" || hit.collider.gameObject.tag == "Iron") || hit.collider.gameObject.tag == "Copper") || hit.collider.gameObject.tag == "Tin") || hit.collider.gameObject.tag == "Gold") || hit.collider.gameObject.tag == "Amethyst") || hit.collider.gameObject.tag == "Quartz") || hit.collider.gameObject.tag == "Uranium") || hit.collider.gameObject.tag == "Ruby") || hit.collider.gameObject.tag == "MeteorIron") {
				UnityEngine.MeshCollider meshCollider = (hit.collider as UnityEngine.MeshCollider);
				// triangleIndex is only meaningful for MeshCollider hits, so another collider
				// type, or a mesh collider without a shared mesh, ends the dig here.
				if (meshCollider == null || meshCollider.sharedMesh == null) {
					return;
				}
				UnityEngine.Mesh mesh = meshCollider.sharedMesh;
				// Reading mesh.vertices and mesh.triangles returns copies, so both arrays are
				// fetched once here rather than once per corner.
				UnityEngine.Vector3[] vertices = mesh.vertices;
				int[] triangles = mesh.triangles;
				// Each triangle owns three consecutive entries in triangles; for triangleIndex 2
				// the corners are vertices[triangles[6]], [7] and [8]. These are local mesh
				// coordinates, so the block's position and scale do not affect the face tests.
				UnityEngine.Vector3 p0 = vertices[triangles[(hit.triangleIndex * 3)]];
				UnityEngine.Vector3 p1 = vertices[triangles[(hit.triangleIndex * 3) + 1]];
				UnityEngine.Vector3 p2 = vertices[triangles[(hit.triangleIndex * 3) + 2]];
				// Prints the three corners to the console for debugging.
				UnityEngine.MonoBehaviour.print(p0.ToString());
				UnityEngine.MonoBehaviour.print(p1.ToString());
				UnityEngine.MonoBehaviour.print(p2.ToString());
				// Each face test compares the corners, in winding order and with exact float
				// equality, against the two triangles of one face of a ±0.5 cube. A mesh with
				// other vertices or another corner order matches none of the six faces. Here every
				// corner has y = 0.5, the top face.
				if ((((p0 == new UnityEngine.Vector3(0.5f, 0.5f, 0.5f)) && (p1 == new UnityEngine.Vector3(-0.5f, 0.5f, -0.5f))) && (p2 == new UnityEngine.Vector3(-0.5f, 0.5f, 0.5f))) || (((p0 == new UnityEngine.Vector3(0.5f, 0.5f, 0.5f)) && (p1 == new UnityEngine.Vector3(0.5f, 0.5f, -0.5f))) && (p2 == new UnityEngine.Vector3(-0.5f, 0.5f, -0.5f)))) {
					this.getBlockSides("Top");
					UnityEngine.Object.Instantiate(blank, hitGlobal.collider.gameObject.transform.position, UnityEngine.Quaternion.identity);
				}
				// Back face, every corner at z = -0.5. These are separate ifs rather than
				// else-ifs, but a given corner triple matches at most one face, so at most one
				// branch runs per dig.
				if ((((p0 == new UnityEngine.Vector3(0.5f, 0.5f, -0.5f)) && (p1 == new UnityEngine.Vector3(-0.5f, -0.5f, -0.5f))) && (p2 == new UnityEngine.Vector3(-0.5f, 0.5f, -0.5f))) || (((p0 == new UnityEngine.Vector3(0.5f, 0.5f, -0.5f)) && (p1 == new UnityEngine.Vector3(0.5f, -0.5f, -0.5f))) && (p2 == new UnityEngine.Vector3(-0.5f, -0.5f, -0.5f)))) {
					this.getBlockSides("Back");
					UnityEngine.Object.Instantiate(blank, hitGlobal.collider.gameObject.transform.position, UnityEngine.Quaternion.identity);
				}
				// Bottom face, every corner at y = -0.5.
				if ((((p0 == new UnityEngine.Vector3(0.5f, -0.5f, -0.5f)) && (p1 == new UnityEngine.Vector3(-0.5f, -0.5f, 0.5f))) && (p2 == new UnityEngine.Vector3(-0.5f, -0.5f, -0.5f))) || (((p0 == new UnityEngine.Vector3(0.5f, -0.5f, -0.5f)) && (p1 == new UnityEngine.Vector3(0.5f, -0.5f, 0.5f))) && (p2 == new UnityEngine.Vector3(-0.5f, -0.5f, 0.5f)))) {
					this.getBlockSides("Bottom");
					UnityEngine.Object.Instantiate(blank, hitGlobal.collider.gameObject.transform.position, UnityEngine.Quaternion.identity);
				}
				// Left face, every corner at x = -0.5.
				if ((((p0 == new UnityEngine.Vector3(-0.5f, -0.5f, 0.5f)) && (p1 == new UnityEngine.Vector3(-0.5f, 0.5f, 0.5f))) && (p2 == new UnityEngine.Vector3(-0.5f, 0.5f, -0.5f))) || (((p0 == new UnityEngine.Vector3(-0.5f, -0.5f, 0.5f)) && (p1 == new UnityEngine.Vector3(-0.5f, 0.5f, -0.5f))) && (p2 == new UnityEngine.Vector3(-0.5f, -0.5f, -0.5f)))) {
					this.getBlockSides("Left");
					UnityEngine.Object.Instantiate(blank, hitGlobal.collider.gameObject.transform.position, UnityEngine.Quaternion.identity);
				}
				// Right face, every corner at x = 0.5.
				if ((((p0 == new UnityEngine.Vector3(0.5f, -0.5f, -0.5f)) && (p1 == new UnityEngine.Vector3(0.5f, 0.5f, -0.5f))) && (p2 == new UnityEngine.Vector3(0.5f, 0.5f, 0.5f))) || (((p0 == new UnityEngine.Vector3(0.5f, -0.5f, -0.5f)) && (p1 == new UnityEngine.Vector3(0.5f, 0.5f, 0.5f))) && (p2 == new UnityEngine.Vector3(0.5f, -0.5f, 0.5f)))) {
					this.getBlockSides("Right");
					UnityEngine.Object.Instantiate(blank, hitGlobal.collider.gameObject.transform.position, UnityEngine.Quaternion.identity);
				}
				// Front face, every corner at z = 0.5.
				if ((((p0 == new UnityEngine.Vector3(0.5f, -0.5f, 0.5f)) && (p1 == new UnityEngine.Vector3(0.5f, 0.5f, 0.5f))) && (p2 == new UnityEngine.Vector3(-0.5f, 0.5f, 0.5f))) || (((p0 == new UnityEngine.Vector3(0.5f, -0.5f, 0.5f)) && (p1 == new UnityEngine.Vector3(-0.5f, 0.5f, 0.5f))) && (p2 == new UnityEngine.Vector3(-0.5f, -0.5f, 0.5f)))) {
					this.getBlockSides("Front");
					UnityEngine.Object.Instantiate(blank, hitGlobal.collider.gameObject.transform.position, UnityEngine.Quaternion.identity);
				}
			}
		}
	}

	public virtual int getOre() {
		// Random.Range with int arguments excludes the maximum, so the result runs from 0 to
		// ores.Length - 1; with 4 ores it is 0, 1, 2 or 3.
		return UnityEngine.Random.Range(0, ores.Length);
	}

	/// <summary>
	/// For the dug face, casts five rays of length 4 from the block's centre, one along each axis
	/// direction except the one pointing out through that face. It spawns a random ore 4 units away
	/// wherever a ray hits nothing, so 4 is taken as the spacing between block centres. Afterwards,
	/// for any side string, it sends the tag to the player and destroys the block.
	/// </summary>
	public virtual void getBlockSides(string side) {
		// Only whether each ray hit anything matters; the hit details are never read.
		RaycastHit hit = default(RaycastHit);
		if (side == "Top") {
			UnityEngine.MonoBehaviour.print("Top");
			// Physics.Raycast does not report a collider the ray starts inside, so the block's own
			// collider is not counted; a miss means nothing lies within 4 units in that direction,
			// and a new block is placed there.
			if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.down, out hit, 4)) {
				UnityEngine.MonoBehaviour.print("down");
				// Every spawn calls getOre again, so each new neighbour is drawn independently,
				// and all of them use identity rotation whatever the dug block's rotation.
				UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, (hitGlobal.collider.gameObject.transform.position.y - 4), hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
			}
			if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.left, out hit, 4)) {
				UnityEngine.MonoBehaviour.print("left");
				UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3((hitGlobal.collider.gameObject.transform.position.x - 4), hitGlobal.collider.gameObject.transform.position.y, hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
			}
			if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.right, out hit, 4)) {
				UnityEngine.MonoBehaviour.print("right");
				UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3((hitGlobal.collider.gameObject.transform.position.x + 4), hitGlobal.collider.gameObject.transform.position.y, hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
			}
			if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.forward, out hit, 4)) {
				UnityEngine.MonoBehaviour.print("forward");
				UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, hitGlobal.collider.gameObject.transform.position.y, (hitGlobal.collider.gameObject.transform.position.z + 4)), UnityEngine.Quaternion.identity);
			}
			if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.back, out hit, 4)) {
				UnityEngine.MonoBehaviour.print("back");
				UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, hitGlobal.collider.gameObject.transform.position.y, (hitGlobal.collider.gameObject.transform.position.z - 4)), UnityEngine.Quaternion.identity);
			}
		}
		else {
			// Back face dug: every direction except back (-z) is probed.
			if (side == "Back") {
				UnityEngine.MonoBehaviour.print("Back");
				if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.down, out hit, 4)) {
					UnityEngine.MonoBehaviour.print("down");
					UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, (hitGlobal.collider.gameObject.transform.position.y - 4), hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
				}
				if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.left, out hit, 4)) {
					UnityEngine.MonoBehaviour.print("left");
					UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3((hitGlobal.collider.gameObject.transform.position.x - 4), hitGlobal.collider.gameObject.transform.position.y, hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
				}
				if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.right, out hit, 4)) {
					UnityEngine.MonoBehaviour.print("right");
					UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3((hitGlobal.collider.gameObject.transform.position.x + 4), hitGlobal.collider.gameObject.transform.position.y, hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
				}
				if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.up, out hit, 4)) {
					UnityEngine.MonoBehaviour.print("up");
					UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, (hitGlobal.collider.gameObject.transform.position.y + 4), hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
				}
				if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.forward, out hit, 4)) {
					UnityEngine.MonoBehaviour.print("front");
					UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, hitGlobal.collider.gameObject.transform.position.y, (hitGlobal.collider.gameObject.transform.position.z + 4)), UnityEngine.Quaternion.identity);
				}
			}
			else {
				// Bottom face dug: every direction except down is probed.
				if (side == "Bottom") {
					UnityEngine.MonoBehaviour.print("Bottom");
					if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.back, out hit, 4)) {
						UnityEngine.MonoBehaviour.print("back");
						UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, hitGlobal.collider.gameObject.transform.position.y, (hitGlobal.collider.gameObject.transform.position.z - 4)), UnityEngine.Quaternion.identity);
					}
					if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.left, out hit, 4)) {
						UnityEngine.MonoBehaviour.print("left");
						UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3((hitGlobal.collider.gameObject.transform.position.x - 4), hitGlobal.collider.gameObject.transform.position.y, hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
					}
					if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.right, out hit, 4)) {
						UnityEngine.MonoBehaviour.print("right");
						UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3((hitGlobal.collider.gameObject.transform.position.x + 4), hitGlobal.collider.gameObject.transform.position.y, hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
					}
					if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.up, out hit, 4)) {
						UnityEngine.MonoBehaviour.print("up");
						UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, (hitGlobal.collider.gameObject.transform.position.y + 4), hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
					}
					if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.forward, out hit, 4)) {
						UnityEngine.MonoBehaviour.print("front");
						UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, hitGlobal.collider.gameObject.transform.position.y, (hitGlobal.collider.gameObject.transform.position.z + 4)), UnityEngine.Quaternion.identity);
					}
				}
				else {
					// Left face dug: every direction except left (-x) is probed.
					if (side == "Left") {
						UnityEngine.MonoBehaviour.print("Left");
						if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.back, out hit, 4)) {
							UnityEngine.MonoBehaviour.print("back");
							UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, hitGlobal.collider.gameObject.transform.position.y, (hitGlobal.collider.gameObject.transform.position.z - 4)), UnityEngine.Quaternion.identity);
						}
						if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.down, out hit, 4)) {
							UnityEngine.MonoBehaviour.print("down");
							UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, (hitGlobal.collider.gameObject.transform.position.y - 4), hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
						}
						if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.right, out hit, 4)) {
							UnityEngine.MonoBehaviour.print("right");
							UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3((hitGlobal.collider.gameObject.transform.position.x + 4), hitGlobal.collider.gameObject.transform.position.y, hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
						}
						if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.up, out hit, 4)) {
							UnityEngine.MonoBehaviour.print("up");
							UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, (hitGlobal.collider.gameObject.transform.position.y + 4), hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
						}
						if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.forward, out hit, 4)) {
							UnityEngine.MonoBehaviour.print("front");
							UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, hitGlobal.collider.gameObject.transform.position.y, (hitGlobal.collider.gameObject.transform.position.z + 4)), UnityEngine.Quaternion.identity);
						}
					}
					else {
						// Right face dug: every direction except right (+x) is probed.
						if (side == "Right") {
							UnityEngine.MonoBehaviour.print("Right");
							if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.back, out hit, 4)) {
								UnityEngine.MonoBehaviour.print("back");
								UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, hitGlobal.collider.gameObject.transform.position.y, (hitGlobal.collider.gameObject.transform.position.z - 4)), UnityEngine.Quaternion.identity);
							}
							if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.down, out hit, 4)) {
								UnityEngine.MonoBehaviour.print("down");
								UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, (hitGlobal.collider.gameObject.transform.position.y - 4), hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
							}
							if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.left, out hit, 4)) {
								UnityEngine.MonoBehaviour.print("left");
								UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3((hitGlobal.collider.gameObject.transform.position.x - 4), hitGlobal.collider.gameObject.transform.position.y, hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
							}
							if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.up, out hit, 4)) {
								UnityEngine.MonoBehaviour.print("up");
								UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, (hitGlobal.collider.gameObject.transform.position.y + 4), hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
							}
							if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.forward, out hit, 4)) {
								UnityEngine.MonoBehaviour.print("front");
								UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, hitGlobal.collider.gameObject.transform.position.y, (hitGlobal.collider.gameObject.transform.position.z + 4)), UnityEngine.Quaternion.identity);
							}
						}
						else {
							// Front face dug: every direction except forward (+z) is probed. A
							// side string matching none of the six spawns nothing but still
							// reaches the message and Destroy below.
							if (side == "Front") {
								UnityEngine.MonoBehaviour.print("Front");
								if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.back, out hit, 4)) {
									UnityEngine.MonoBehaviour.print("back");
									UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, hitGlobal.collider.gameObject.transform.position.y, (hitGlobal.collider.gameObject.transform.position.z - 4)), UnityEngine.Quaternion.identity);
								}
								if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.down, out hit, 4)) {
									UnityEngine.MonoBehaviour.print("down");
									UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, (hitGlobal.collider.gameObject.transform.position.y - 4), hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
								}
								if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.left, out hit, 4)) {
									UnityEngine.MonoBehaviour.print("left");
									UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3((hitGlobal.collider.gameObject.transform.position.x - 4), hitGlobal.collider.gameObject.transform.position.y, hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
								}
								if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.up, out hit, 4)) {
									UnityEngine.MonoBehaviour.print("up");
									UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3(hitGlobal.collider.gameObject.transform.position.x, (hitGlobal.collider.gameObject.transform.position.y + 4), hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
								}
								if (!UnityEngine.Physics.Raycast(hitGlobal.collider.gameObject.transform.position, UnityEngine.Vector3.right, out hit, 4)) {
									UnityEngine.MonoBehaviour.print("right");
									UnityEngine.Object.Instantiate(ores[getOre()], new UnityEngine.Vector3((hitGlobal.collider.gameObject.transform.position.x + 4), hitGlobal.collider.gameObject.transform.position.y, hitGlobal.collider.gameObject.transform.position.z), UnityEngine.Quaternion.identity);
								}
							}
						}
					}
				}
			}
		}
		// Sent before Destroy so the tag is still readable; SendMessage calls AddInv on each
		// component of the player that has it, and with the default options it logs an error if
		// none does.
		player.SendMessage("AddInv", hitGlobal.collider.gameObject.tag);
		// Unity defers the actual destruction to the end of the frame, so Run can still read this
		// object's transform for the blank prefab right after this returns.
		UnityEngine.Object.Destroy(hitGlobal.collider.gameObject);
	}

	/// <summary>
	/// Empty; nothing in this class calls it.
	/// </summary>
	public virtual void Main() {
	}

}
