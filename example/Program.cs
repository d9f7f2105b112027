#:project ../src/FlandreGhostGirlUpdated.csproj
using FlandreGhostGirlUpdated;
using UnityEngine;

// BepInEx loads the plug-in, then the game starts two ghost girls.
new GameObject("BepInEx_Manager", typeof(Plugin));
for (int i = 0; i < 2; i++)
{
    DressGirlAI girl = DressGirlAI.Spawn();
    girl.Start();
    // Lists every renderer under the girl, disabled ones too, so hidden ones print shown=False.
    foreach (var renderer in girl.GetComponentsInChildren<Renderer>())
    {
        Console.WriteLine($"girl {i}: {renderer.gameObject.name} shown={renderer.enabled} material={renderer.material?.name}");
    }
}
