/*
 * Drives one level icon on the level-select map. bindMessage stores a level message and calls
 * Flush, which sets the number text, picks lit or dark body materials by open state, shows stars
 * lit up to starNumber, and shows the guide particle only on the next challenge level. Clicking
 * selects the level and fills the show panel, and hovering enlarges the icon.
 */
using UnityEngine;

public class LevelSymbolItem : MonoBehaviour {

	public SpriteRenderer[] stars;

	public TextMesh num;

	public SkinnedMeshRenderer body;

	private ModelLevelSimpleMessage message = null;

	public Sprite lightSprite;

	public Sprite darkSprite;

	public Material lightBody;

	public Material darkBody;

	public GameObject guidParticle;

	public void bindMessage(ModelLevelSimpleMessage msg)
	{
		message = msg;
		this.Flush();
	}

	public void Flush()
	{
		num.text = "" + message.id;
		// The renderer's materials array is edited as a whole and assigned back afterwards,
		// because changing entries alone does not update the renderer.
		Material[] materials = body.materials;
		for(int i = 0; i<materials.Length; i++)
		{
			if(message.isOpen)
			{

				materials[i] = lightBody;
			}
			else
			{
				materials[i] = darkBody;
				body.material = darkBody;
			}
		}
		body.materials = materials;
		// With zero stars every star is hidden; otherwise all are shown, for example starNumber 2
		// with three stars gives two light and one dark.
		if (message.starNumber > 0)
		{
			for (int i = 0; i < stars.Length; i++)
			{
				stars[i].gameObject.SetActive(true);
				if (i < message.starNumber)
				{
					stars[i].sprite = lightSprite;
				}
				else
				{
					stars[i].sprite = darkSprite;
				}
			}
		}
		else
		{
			for (int i = 0; i < stars.Length; i++)
			{
				stars[i].gameObject.SetActive(false);
			}

		}
		if(message.id == ModelLevelCompleteManager.instance.NextChallengeLevel())
		{
			guidParticle.SetActive(true);
		}
		else
		{
			guidParticle.SetActive(false);
		}
	}
	public void OnClickButton()
	{
		Debug.Log(" i  click");
		ModelLevelManager.instance.CurLevelID = message.id;
		ModelLevelShowMessage showMessage = ModelLevelManager.instance.getLevelShowMessage();
		UIManager.instance.ShowPanel("ModelLevelShowPanel", 0);
		UI_ModelLevelShowPanel.instance.message = showMessage;
		UI_ModelLevelShowPanel.instance.Flush();
	}

	void OnMouseEnter()
	{
		Debug.Log("OnMouseEnter");
		// Grows the icon to 1.3 times while hovered; OnMouseExit restores unit scale.
		transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
	}

	void OnMouseExit()
	{
		Debug.Log("OnMouseExit");
		transform.localScale = new Vector3(1, 1, 1);
	}
}
