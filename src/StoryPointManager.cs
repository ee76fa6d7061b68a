using UnityEngine;
using UnityEngine.UI;

public class StoryPointManager : MonoBehaviour
{

	[TextArea(1, 10)]
	[SerializeField] string story;
	[SerializeField] Canvas canvas;
	[SerializeField] Text storyDisplay;

	void Start()
	{
		// turns of canvas
		canvas.enabled = false;
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
		// checks for player
		IDamageable entity = collision.GetComponent<IDamageable>();
		if(entity != null && entity.tag == 1)
		{
			// unhides canvas
			canvas.enabled = true;
			// displays story
			storyDisplay.text = story;
		}
	}

	private void OnTriggerExit2D(Collider2D collision)
	{
		// turnes of canvas when the player leaves
		IDamageable entity = collision.GetComponent<IDamageable>();
		if(entity != null && entity.tag == 1)
		{
			canvas.enabled = false;
		}
	}
}
