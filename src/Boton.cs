/// <summary>
/// Names the kinds of on-screen button that y_BotonesResultado lays out.
/// </summary>
[System.Serializable]
public enum Boton
{
    siguiente, kutu, menu, repetir, yildiz, fren, vites, gaz, timer, pause, cameraa, cameraaleft, cameraright,
}
