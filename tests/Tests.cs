/*
 * Builds the plug-in and a stub ghost girl, then checks that after Start her only listed skinned
 * renderer wears the FlandreUnlit material and is rooted at metarig, while the basemesh renderer
 * is hidden.
 */
#:package xunit.v3@4.0.3
#:project ../src/FlandreGhostGirlUpdated.csproj
using FlandreGhostGirlUpdated;
using UnityEngine;
using Xunit;

public class PluginTests
{
    [Fact]
    public void PluginDressesStartedGhostGirlAsFlandre()
    {
        new GameObject("BepInEx_Manager", typeof(Plugin));
        DressGirlAI girl = DressGirlAI.Spawn();
        girl.Start();
        Transform model = girl.transform.Find("DressGirlModel");
        SkinnedMeshRenderer body = Assert.Single(girl.skinnedMeshRenderers);
        Assert.Equal("FlandreUnlit", body.material.name);
        Assert.Same(model.Find("AnimContainer").Find("metarig"), body.rootBone);
        Assert.False(model.Find("basemesh").GetComponent<SkinnedMeshRenderer>().enabled);
    }
}
