// Stand-in for NGUI's UISprite, UISpriteAnimation and UITexture: sprite name, fill amount, texture and material are kept (atlases and art are blank here).
using UnityEngine;

public class UISprite : UIWidget
{
    [SerializeField] string mSpriteName;
    [SerializeField] float mFillAmount = 1f;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

/// <summary>
/// Plays the atlas frames whose names start with namePrefix; atlases are blank here, so it only keeps its state.
/// </summary>
public class UISpriteAnimation : MonoBehaviour
{
    protected int mIndex = 0;
    protected bool mActive = true;

    public void ResetToBeginning()
    {
        mActive = true;
        mIndex = 0;
    }
}

public class UITexture : UIWidget
{
    [SerializeField] Texture mTexture;
    [SerializeField] Material mMat;
    [SerializeField] Shader mShader;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    public Material material
    {
        get { return mMat; }
        set { mMat = value; }
    }

    public Shader shader
    {
        get { return mShader != null ? mShader : (mMat != null ? mMat.shader : null); }
        set { mShader = value; }
    }
}
