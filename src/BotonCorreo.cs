/*
 * Shows one mail entry holding a gift and lets the player claim it. Asignar sets the slot index
 * and references. From then on, Update copies the mail from AdminCorreo, copies it again when
 * tracked fields change, and refreshes the countdown and gift display each frame. CobrarCorreo
 * grants the gift, removes the mail, saves, destroys this button and has AdminCorreo rebuild its
 * buttons.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BotonCorreo : MonoBehaviour
{
    public Correo correo;
    public Inventario IJ;
    public AdminCorreo AC;
    public Conversaciones conversaciones;

    public Text Nombre;
    public Text Cantidad;
    public Text TiempoRestante;
    public Text Dinero;

    public Image Icono;
    public Image ImagenDinero;

    public int Slot = -1;

    /// <summary>
    /// Set once the first copy has been taken; until then Update does not compare fields.
    /// </summary>
    private bool Asignado = false;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing is copied until Asignar has supplied a slot of zero or more and an AdminCorreo.
        if (Slot >= 0 && !Asignado && AC != null)
        {
            Asignado = true;
            correo = new Correo(AC.Datos(Slot));
        }
        else if (Slot >= 0 && Asignado)
        {

            // Comparing these five fields lets the local copy follow the stored mail; a change in
            // any other field is not picked up.
            if (correo.Recibido != AC.Datos(Slot).Recibido || correo.TiempoLimite != AC.Datos(Slot).TiempoLimite || correo.Regalo != AC.Datos(Slot).Regalo || correo.IDObjeto != AC.Datos(Slot).IDObjeto || correo.Cantidad != AC.Datos(Slot).Cantidad)
            {
                correo = new Correo(AC.Datos(Slot));
            }
        }
        BorrarCorreo();
        ActualizarUI();
    }

    public void Asignar(int slot, AdminCorreo ac, Inventario ij, Conversaciones cj)
    {
        Slot = slot;
        AC = ac;
        IJ = ij;
        conversaciones = cj;
    }

    /// <summary>
    /// Writes the time left until Recibido plus TiempoLimite days; it does not remove the mail.
    /// </summary>
    private void BorrarCorreo()
    {
        if (Asignado)
        {
            // With a day or more left, the whole number of days is shown, so 2.7 days gives "2"
            // plus the day word for the current language. Under a day the TimeSpan string has no
            // day part, so its first eight characters are hh:mm:ss: "05:03:20.5000000" is cut to
            // "05:03:20".
            if (correo.Recibido.AddDays(correo.TiempoLimite).Subtract(System.DateTime.Now).TotalDays >= 1)
            {
                int Dias = (int)correo.Recibido.AddDays(correo.TiempoLimite).Subtract(System.DateTime.Now).TotalDays;
                TiempoRestante.text = Dias.ToString() + " " + AC.Dias[(int)Inventario.Instance.Idioma];
            }
            else
            {
                // Once the time has run out it shows 00:00:00.
                TiempoRestante.text = (correo.Recibido.AddDays(correo.TiempoLimite) > System.DateTime.Now ? correo.Recibido.AddDays(correo.TiempoLimite).Subtract(System.DateTime.Now) : System.TimeSpan.Zero).ToString().Substring(0, 8);
            }
        }
    }

    private void ActualizarUI()
    {
        // This method only hides widgets and never shows them again.
        switch (correo.Regalo)
        {
            case TipoRegalo.Objeto:
                Nombre.text = IJ.DataBase[correo.IDObjeto].Nombre[(int)Inventario.Instance.Idioma];
                Icono.sprite = IJ.ItemIcons[correo.IDObjeto];

                // Pieces hide the quantity label; other item types show "x" and the count, such as
                // "x5".
                if (IJ.DataBase[correo.IDObjeto].Tipo != tipos.Pieza)
                    Cantidad.text = "x" + correo.Cantidad.ToString();
                else if (Cantidad.gameObject.activeSelf)
                    Cantidad.gameObject.SetActive(false);

                if (Dinero.gameObject.activeSelf)
                    Dinero.gameObject.SetActive(false);
                break;

            // The money, coin and lives cases hide the item icon and name, set the grid's left
            // padding to 50, and take the currency sprite from the Tienda component on the
            // inventory object. Money and lives also hide the first child of ImagenDinero.
            case TipoRegalo.Dinero:

                if (Icono.gameObject.activeSelf)
                    Icono.gameObject.SetActive(false);

                if (Nombre.gameObject.activeSelf)
                    Nombre.gameObject.SetActive(false);

                if (ImagenDinero.transform.childCount > 0)
                    ImagenDinero.transform.GetChild(0).gameObject.SetActive(false);

                Dinero.transform.parent.gameObject.GetComponent<GridLayoutGroup>().padding.left = 50;

                Dinero.text = "x" + correo.Cantidad.ToString();
                ImagenDinero.sprite = IJ.gameObject.GetComponent<Tienda>().Dinero;
                break;

            // Unlike the money and lives cases, this case leaves the first child of ImagenDinero
            // active.
            case TipoRegalo.ZenvavoCoint:
                if (Icono.gameObject.activeSelf)
                    Icono.gameObject.SetActive(false);

                if (Nombre.gameObject.activeSelf)
                    Nombre.gameObject.SetActive(false);

                Dinero.transform.parent.gameObject.GetComponent<GridLayoutGroup>().padding.left = 50;

                Dinero.text = "x" + correo.Cantidad.ToString();
                ImagenDinero.sprite = IJ.gameObject.GetComponent<Tienda>().AmechaCoint;
                break;

            case TipoRegalo.Vidas:
                if (Icono.gameObject.activeSelf)
                    Icono.gameObject.SetActive(false);

                if (Nombre.gameObject.activeSelf)
                    Nombre.gameObject.SetActive(false);

                if (ImagenDinero.transform.childCount > 0)
                    ImagenDinero.transform.GetChild(0).gameObject.SetActive(false);

                Dinero.transform.parent.gameObject.GetComponent<GridLayoutGroup>().padding.left = 50;

                Dinero.text = "x" + correo.Cantidad.ToString();
                ImagenDinero.sprite = IJ.gameObject.GetComponent<Tienda>().Vidas;
                break;
        }
    }

    /// <summary>
    /// On success, each case adds the gift, deletes the mail by slot, autosaves and destroys this
    /// button. Unity carries out Destroy at the end of the frame, so the rebuild at the bottom
    /// still runs.
    /// </summary>
    public void CobrarCorreo()
    {
        switch (correo.Regalo)
        {
            case TipoRegalo.Objeto:

                // Pieces need a free piece slot and are added with a quantity of 0 rather than the
                // mail's count. Without room a notice is shown and the mail stays.
                if (IJ.DataBase[correo.IDObjeto].Tipo == tipos.Pieza)
                {
                    if (IJ.EspacioVacio(tipos.Pieza))
                    {
                        IJ.AgregarObjeto(correo.IDObjeto, 0, 189007);
                        AC.BorrarCorreo(Slot);
                        DataManager.GameLogic.GoogleManager.Instance.AutoGuardado();
                        Destroy(gameObject);
                    }
                    else
                        conversaciones.IniciarAvisos(1);
                }
                else if (IJ.DataBase[correo.IDObjeto].Tipo == tipos.Consumible)
                {
                    // Consumables and materials are also accepted with no free slot when
                    // RevisarSiExiste reports that the item is already present.
                    if (IJ.EspacioVacio(tipos.Consumible) || IJ.RevisarSiExiste(correo.IDObjeto))
                    {
                        IJ.AgregarObjeto(correo.IDObjeto, correo.Cantidad, 189007);
                        AC.BorrarCorreo(Slot);
                        DataManager.GameLogic.GoogleManager.Instance.AutoGuardado();
                        Destroy(gameObject);
                    }
                    else
                        conversaciones.IniciarAvisos(1);
                }
                else if (IJ.DataBase[correo.IDObjeto].Tipo == tipos.Material)
                {
                    if (IJ.EspacioVacio(tipos.Material) || IJ.RevisarSiExiste(correo.IDObjeto))
                    {
                        IJ.AgregarObjeto(correo.IDObjeto, correo.Cantidad, 189007);
                        AC.BorrarCorreo(Slot);
                        DataManager.GameLogic.GoogleManager.Instance.AutoGuardado();
                        Destroy(gameObject);
                    }
                    else
                        conversaciones.IniciarAvisos(1);
                }
                break;

            // Money and coins have no capacity check and are always granted.
            case TipoRegalo.Dinero:
                DataManager.GameLogic.GoogleManager.Instance.Progress.CambiarDinero(correo.Cantidad, 189007);
                AC.BorrarCorreo(Slot);
                DataManager.GameLogic.GoogleManager.Instance.AutoGuardado();
                Destroy(gameObject);
                break;

            case TipoRegalo.ZenvavoCoint:
                DataManager.GameLogic.GoogleManager.Instance.Progress.CambiarAmeShaCoins(correo.Cantidad, 189007);
                AC.BorrarCorreo(Slot);
                DataManager.GameLogic.GoogleManager.Instance.AutoGuardado();
                Destroy(gameObject);
                break;

            case TipoRegalo.Vidas:
                // Lives are refused at 10 or more, and this early return also skips the rebuild
                // below. Below 10 the full amount is added, so 9 lives plus a gift of 3 gives 12.
                if (DataManager.GameLogic.GoogleManager.Instance.Progress.Vidas >= 10)
                    return;

                DataManager.GameLogic.GoogleManager.Instance.Progress.CambiarVidas(correo.Cantidad);
                AC.BorrarCorreo(Slot);
                DataManager.GameLogic.GoogleManager.Instance.AutoGuardado();
                Destroy(gameObject);
                break;
        }

        // The rebuild runs after every case except refused lives, including claims refused for
        // lack of space.
        AC.BorrarBotones();
        AC.CrearBotones();
    }
}
