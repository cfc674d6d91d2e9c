using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene and Time are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.NewScene();
    }

    protected static Slider LifeSlider => GameObject.Find("LifeSlider").GetComponent<Slider>();

    protected static int Count<T>() => Object.FindObjectsOfType<T>().Length;
}
