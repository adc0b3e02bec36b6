using System.IO;
using UnityEngine;

/// <summary>
/// The saved progress, kept across scenes. Guardar writes it to one file in
/// persistentDataPath; Awake reads it back, so it survives a new start.
/// </summary>
public class LoadAndSave : MonoBehaviour
{
    public static LoadAndSave loadAndSave;

    // Every level of a world has its entry, indexed by ControllerScene.NumberLevelWorld.
    public const int CantLevelsWorld = 30;

    public int coinsBronze;
    public int cantStarts;
    public int BookMagic;
    public int ShielFront;
    public int ShielUp;
    public int potionsTime;
    public string IdiomaActual;
    public bool Music = true;

    public int[] numberStartsWorld_1 = new int[CantLevelsWorld];
    public int[] numberStartsWorld_2 = new int[CantLevelsWorld];
    public int[] numberStartsWorld_1_Expert = new int[CantLevelsWorld];
    public int[] puntuacionMaximaWorld_1 = new int[CantLevelsWorld];
    public int[] puntuacionMaximaWorld_2 = new int[CantLevelsWorld];
    public int[] puntuacionMaximaWorld_1_Expert = new int[CantLevelsWorld];

    string RutaArchivo
    {
        get { return Path.Combine(Application.persistentDataPath, "partida.json"); }
    }

    void Awake()
    {
        // control del singleton
        if (loadAndSave == null)
        {
            loadAndSave = this;
            DontDestroyOnLoad(gameObject);
            Cargar();
        }
        else if (loadAndSave != this)
        {
            Destroy(gameObject);   // si ya existe el singleton, destruye esta instancia.
        }
    }

    void Cargar()
    {
        // On a first start the language is the device's: "Spanish", "English", ...
        IdiomaActual = Application.systemLanguage.ToString();
        if (File.Exists(RutaArchivo))
        {
            JsonUtility.FromJsonOverwrite(File.ReadAllText(RutaArchivo), this);
        }
    }

    public void Guardar()
    {
        File.WriteAllText(RutaArchivo, JsonUtility.ToJson(this));
    }
}
