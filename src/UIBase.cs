/*
 * Base for panels driven by UIManager. It requires a CanvasGroup, caches it in Start, and has
 * empty virtual hooks for entering, pausing, resuming, exiting and language setup. Overrides of
 * Start must call base.Start for canvasGroup to be set.
 */
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class UIBase : MonoBehaviour
{
	public string UIName = string.Empty;
	protected CanvasGroup canvasGroup;
	protected virtual void Start()
	{
		canvasGroup = GetComponent<CanvasGroup>();
	}
	public virtual void DoOnEntering() { }
	public virtual void DoOnPausing() { }
	public virtual void DoOnResuming() { }
	public virtual void DoOnExiting() { }
	public virtual void LanguageInitialize() {}
}
