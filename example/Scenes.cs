// Builds each scene from its scripts on load, as a scene file would hold them: each script on an
// object named after its class, each public reference field bound to the scene's object of the
// field's name (made where absent, with the field's component added), three objects an array.
// GameManager's pause menu and first-run info are held hidden until its scripts show them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each public reference field is bound to the scene object whose name matches the field. Because
/// script objects carry their class name, a field named Timer binds to the Timer script's own
/// object.
/// </summary>
public static class Scenes
{
    // Per scene, the scripts in the order their Start runs.
    static readonly Type[][] scripts =
    {
        new[] { typeof(MenuManager), typeof(ShowCustomAd) },
        new[] { typeof(OtherCarController), typeof(CarControllerActive) },
        new[]
        {
            typeof(StageComplete), typeof(TruckParker), typeof(Timer), typeof(DayOrNight), typeof(FixCameraPositin),
            typeof(LookAt), typeof(TruckLookAt), typeof(RCCResetScene), typeof(RCCEnterExitPlayer), typeof(RCCNGUIController),
            typeof(ShowCustomAd), typeof(RCCAIBrakeZone), typeof(RCCWheelCamera), typeof(RCCCockpitCamera),
            typeof(NextToLevel6Manager), typeof(MergeMeshes), typeof(GameManager),
        },
        new[]
        {
            typeof(CameraSwitch), typeof(CarControll), typeof(TruckCollider), typeof(Timer), typeof(ChangeControl),
            typeof(DayOrNight), typeof(RCCResetScene), typeof(ShowCustomAd), typeof(GameManager),
        },
    };

    /// <summary>
    /// Objects with these names are made as cars, carrying a car controller, a camera config, a
    /// Rigidbody and a Collider. StageComplete needs those when it calls GetComponent on its car
    /// fields. Both BlacCar and BlackCar are listed because field names use both spellings.
    /// </summary>
    static readonly string[] cars =
    {
        "Truck", "WhiteCar", "BlacCar", "BlackCar", "Lamborgini", "BlueCar", "YellowCar", "LightBlueCar", "RedCar", "OringeCar", "PurpleCar",
    };

    /// <summary>
    /// The per-iteration copy gives each lambda its own index. Captured directly, the single loop
    /// variable would read 4 in every lambda once the loop ends.
    /// </summary>
    public static void Register()
    {
        for (int i = 0; i < scripts.Length; i++)
        {
            int scene = i;
            Player.Scenes[scene] = () => Build(scene);
        }
    }

    static void Build(int scene)
    {
        // Objects are created in the order of the scripts array. Making every script object before
        // binding any field lets a field refer to another script's object.
        var placed = scripts[scene].Select(t => new GameObject(t.Name).AddComponent(t)).ToList();
        placed.OfType<RCCEnterExitPlayer>().FirstOrDefault()?.gameObject.AddComponent<CharacterController>();
        foreach (var script in placed)
            foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // An array field is bound by its element type, and value fields such as ints and
                // floats are skipped by the next test.
                var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) continue;
                string name = ObjectName(scene, script, field.Name);
                if (!field.FieldType.IsArray)
                {
                    field.SetValue(script, Bind(name, type));
                    continue;
                }
                // Array fields always get three elements named after the field with 0, 1 and 2
                // appended. For example, a GameObject[] field Spots binds Spots0, Spots1 and
                // Spots2.
                var array = Array.CreateInstance(type, 3);
                for (int i = 0; i < 3; i++)
                    array.SetValue(Bind(name + i, type), i);
                field.SetValue(script, array);
            }
        // This runs after all binding, so PauseMenu and EngineInfo already refer to the bound
        // objects.
        foreach (var manager in placed.OfType<GameManager>())
        {
            manager.PauseMenu.SetActive(false);
            manager.EngineInfo.SetActive(false);
        }
    }

    /// <summary>
    /// These exceptions share or split objects. TruckParker's MenuPanal uses the Menupanal object
    /// that StageComplete also binds. TruckParker's two car fields and scene 3's GameManager
    /// CarParker fields get prefixed objects of their own, which are not in the car list and so get
    /// no car components.
    /// </summary>
    static string ObjectName(int scene, Component script, string field)
    {
        if (script is TruckParker && field == "MenuPanal") return "Menupanal";
        if (script is TruckParker && (field == "LightBlueCar" || field == "YellowCar")) return "TruckParker." + field;
        if (scene == 3 && script is GameManager && field.StartsWith("CarParker")) return "GameManager." + field;
        return field;
    }

    static object Bind(string name, Type type)
    {
        // Reusing an object by name means two scripts with a field Truck share one object. The
        // component is taken from the object if present and added only if missing, so the second
        // binder gets the same instance.
        var o = Player.Objects.FirstOrDefault(g => g.name == name) ?? Make(name);
        return type == typeof(GameObject) ? o : o.GetComponent(type) ?? o.AddComponent(type);
    }

    static GameObject Make(string name)
    {
        var o = new GameObject(name);
        if (cars.Contains(name))
        {
            o.AddComponent<RCCCarControllerV2>();
            o.AddComponent<RCCCarCameraConfig>();
            o.AddComponent<Rigidbody>();
            o.AddComponent<Collider>();
        }
        return o;
    }
}
