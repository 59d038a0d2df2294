/*
 * Rewraps the TextMesh's text every LateUpdate, in edit mode as well, so each line fits the width
 * of anchorRenderer's bounds shrunk by Offset on every side. It first flattens existing line
 * breaks into spaces. It then adds words greedily, measuring each character by the font's
 * CharacterInfo width times 0.1, and starts a new line before a word that would overflow. Nothing
 * happens when the anchor is unset or the object's own bounds are near zero. Every rect taken from
 * CGRectPool is returned on each exit path.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(TextMesh))]
[AddComponentMenu("ZalvaZa/UI/WordWrapText")]
public class CGWordWrapText : CGMonoBehaviour 
{
	[SerializeField]private Renderer anchorRenderer;
	[SerializeField] private float Offset = 2f;

	
	
	public CGWordWrapText()
	{}
	
	public override void onCreate()
	{
		base.onCreate();
	}
	
	public override void onLateUpdate()
	{
		base.onLateUpdate();
		if (anchorRenderer == null)
		{
			Debug.Log("Не задан элемент привязки anchorRenderer у " + name);
			return;
		}

		CGRect selfBounds = CGRectPool.obtain();
		gameObject.BoundsObjNotAlloc(selfBounds);
		// Bounds under 0.01 wide or high mean the object is not being rendered.
		if (selfBounds.width() < 0.01 || selfBounds.height() < 0.01)
		{
			// Объект не в рендере
			CGRectPool.recycle(selfBounds);
			return;
		}
		CGRectPool.recycle(selfBounds);



		CGRect bounds = CGRectPool.obtain();
		anchorRenderer.BoundsObjNotAlloc(bounds);
		// Offset is converted through Camera.main.SizeK and cut from all four sides.
		bounds.left += Camera.main.SizeK(Offset);
		bounds.right -= Camera.main.SizeK(Offset);
		bounds.top -= Camera.main.SizeK(Offset);
		bounds.bottom += Camera.main.SizeK(Offset);
		
		TextMesh textMesh = GetComponent<TextMesh>();
		string sourceText = textMesh.text;
		// Replaces the two-character sequence backslash-n and real newlines, so the previous
		// frame's wrapping is undone before wrapping again.
		sourceText = sourceText.Replace("\\n", " ");
		sourceText = sourceText.Replace(System.Environment.NewLine, " ");
		sourceText = sourceText.Replace("  ", " ");
		sourceText = sourceText.Trim();
		float maxLineSize = bounds.width();

		float lineSize = 0f;
		CharacterInfo ci;
		string resultText = string.Empty;
		string word = string.Empty;
		float wordSize = 0f;
		for (int i = 0; i < sourceText.Length; i++)
		{
			// Characters missing from the font count as zero width.
			if (!textMesh.font.GetCharacterInfo(sourceText[i], out ci)) ci.width = 0;
			lineSize += ci.width * 0.1f;
			wordSize += ci.width * 0.1f;
			if (sourceText[i].ToString() == " ")
			{
				// A word is placed when its trailing space is reached. Example with maxLineSize 10
				// and word widths 4, 5 and 4, each including its space: the totals 4 and 9 fit,
				// while 13 overflows, so the third word starts a new line and lineSize restarts at
				// 4.
				if (lineSize <= maxLineSize)
				{
					resultText += word + " ";
				}
				else
				{
					// No newline is added before the first word, even if that word alone
					// overflows.
					if (resultText != string.Empty) resultText += System.Environment.NewLine;
					resultText = resultText + word + " ";
					lineSize = wordSize;
				}
				word = string.Empty;
				wordSize = 0f;
			}
			else
			{
				word += sourceText[i];
			}
		}
		// The last word has no trailing space, so it is placed after the loop by the same rule.
		if (lineSize <= maxLineSize) resultText += word;
		else
		{
			if (resultText != string.Empty) resultText += System.Environment.NewLine;
			resultText += word;
		}
		textMesh.text = resultText;


		CGRectPool.recycle(bounds);
	}

}
