/*
 * Switches the configured object lists on or off when this component is enabled or disabled, and
 * forces a canvas render mode while it is enabled. The mode in force at enable time is stored and
 * put back on disable, so the two callbacks depend on running in that order.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnableDisableObjects : MonoBehaviour
{
    public List<GameObject> OnEnableActivateObjects;
    public List<GameObject> OnDisableActivateObjects;

    public List<GameObject> OnEnableCloseObjects;
    public List<GameObject> OnDisableCloseObjects;

    public Canvas UICanvasForRenderModeChange;
    public RenderMode OnEnableForceRenderMode;
    private RenderMode OnEnableRenderMode;

    void OnEnable()
    {
        if (UICanvasForRenderModeChange)
        {
            OnEnableRenderMode = UICanvasForRenderModeChange.renderMode;
            UICanvasForRenderModeChange.renderMode = OnEnableForceRenderMode;
        }

        foreach (var item in OnEnableActivateObjects)
        {
            // Null entries in every list are skipped rather than throwing.
            if (item) item.SetActive(true);
        }
        foreach (var item in OnEnableCloseObjects)
        {
            if (item) item.SetActive(false);
        }
    }

    void OnDisable()
    {
        if (UICanvasForRenderModeChange)
        {
            // Puts back the mode captured in the last OnEnable.
            UICanvasForRenderModeChange.renderMode = OnEnableRenderMode;
        }

        foreach (var item in OnDisableActivateObjects)
        {
            if (item) item.SetActive(true);
        }
        foreach (var item in OnDisableCloseObjects)
        {
            if (item) item.SetActive(false);
        }
    }
}
