// Stand-in for Unity's built-in components and assets: camera, renderers, materials, colliders and audio.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f;

		public static Camera main => Engine.objects.Where(o => o.live).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		public int pixelHeight => Screen.height;

		// A perspective camera: z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = (float)Math.Tan(fieldOfView * Math.PI / 360) * p.z, w = h * Screen.width / Screen.height;
			return transform.position + transform.rotation * new Vector3((2 * p.x / Screen.width - 1) * w, (2 * p.y / Screen.height - 1) * h, p.z);
		}
	}

	public class Material : Object
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[1];

		public Material sharedMaterial
		{
			get => sharedMaterials[0];
			set => sharedMaterials[0] = value;
		}

		public Material material
		{
			get => sharedMaterial;
			set => sharedMaterial = value;
		}

		public Material[] materials => sharedMaterials;
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class MeshFilter : Component { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	// Whatever plays the physics sets its velocity and whether it is grounded.
	public class CharacterController : Collider
	{
		public Vector3 velocity;
		public bool isGrounded;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public List<AudioClip> played = new List<AudioClip>();

		public void Play() => played.Add(clip);
		public void PlayOneShot(AudioClip clip) => played.Add(clip);

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			var go = new GameObject("One shot audio");
			go.transform.position = position;
			go.AddComponent<AudioSource>().PlayOneShot(clip);
			Object.Destroy(go);
		}
	}
}
