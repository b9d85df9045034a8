/*
 * Drives one quick-use consumable button. Each frame it finds the inventory and game manager by
 * object name, reloads the item for its slot, and refreshes the icon, stack count, quality badge
 * and lock overlay. In the tutorial the ID indexes the item database directly and Usos limits how
 * often the item can be used; in other modes the ID indexes the inventory's assigned list. The
 * icon can be dragged onto another button to swap their assignments, or an inventory consumable
 * can be dropped on it to assign that item. UsarObjeto refuses while the lock overlay set in
 * Update is showing, so the lock also controls whether the item can be used.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class BotonConsumible : MonoBehaviour,IBeginDragHandler, IEndDragHandler, IDragHandler, IDropHandler
{
    /// <summary>
    /// Negative values mark a button without a slot: it is set to -1 once tutorial uses run out,
    /// and deletion after use is skipped for it.
    /// </summary>
    public int ID;
    public Item Consumible;
    public Inventario IJ;
    private WinningConditions WC;
    public Image Estrella;
    public GameObject Objeto;
    private Transform Original;
    private Vector2 Tamaño;
    private Vector2 Offset;
    /// <summary>
    /// When false, all four drag and drop handlers return at once, so the button can neither be
    /// moved nor receive drops.
    /// </summary>
    public bool Cambiar = true;
    private Image Candado;
    /// <summary>
    /// Remaining tutorial uses; each use lowers it, and at zero the button is emptied.
    /// </summary>
    public int Usos;
    public Animator AC;

    private void Start()
    {
        // Child 1 of the first child is the lock overlay; Update toggles this same object through
        // GetChild and UsarObjeto reads whether it is active.
        Candado = (transform.GetChild(0).transform.GetChild(1)).gameObject.GetComponent<Image>();
    }

    void Update()
    {
        // Both references are looked up by object name until found, so the button still works if
        // those objects appear after it; GameObject.Find runs every frame while they are missing.
        if(IJ==null && (GameObject.Find("Inventario")) != null)
            {
                IJ = GameObject.Find("Inventario").GetComponent<Inventario>();

                // On the frame the inventory is first found, an item preset on a button without a
                // slot is rebuilt from the database entry with the same ID.
                if (Consumible.ID > -1&&ID<0)
                    Consumible = new Item(IJ.DataBase[Consumible.ID]);
        }
        if (WC == null && (GameObject.Find("GameManagerPanel")) != null)
        {
            WC = GameObject.Find("GameManagerPanel").GetComponent<WinningConditions>();
        }

        if (IJ == null)
            return;

        if (IJ != null)
            {
                // Outside the tutorial, or with no game manager, the item is read from the
                // assigned list every frame, so inventory changes appear without notifying the
                // button.
                if (WC == null || (WC!=null && WC.Juego != TipoJuego.Tutorial))
                    {
                        Consumible = IJ.DatosObjetos(ID, tipos.Asignados);
                    }
                else
                    {
                        // In the tutorial a non-negative ID reads the database directly; without
                        // one the current item is kept, or replaced by an empty Item if there is
                        // none, so later reads of Consumible do not hit null.
                        if (ID > -1)
                            Consumible = IJ.DatosObjetos(ID, tipos.DBItem);
                        else if (Consumible == null)
                            Consumible = new Item();
                    }

            // Once tutorial uses are spent in any scene after the first in the build order, the
            // slot is dropped so the button stays empty.
            if(SceneManager.GetActiveScene().buildIndex > 0 && Usos==0 && WC!=null && WC.Juego==TipoJuego.Tutorial && ID>-1)
            {
                ID = -1;
                Consumible = new Item();
            }
        }

        
        EfectoCalidad();

        if (Consumible.ID > -1)
            Objeto.SetActive(true);
        else
            Objeto.SetActive(false);

        if ((Objeto.activeSelf) && Consumible.ID > -1)
        {
            Objeto.GetComponent<Image>().sprite = IJ.ItemIcons[Consumible.ID];

            // The count shows only for stackable items with more than one: a quantity of 3 shows
            // "3", and a quantity of 1 shows nothing.
            if (Consumible.Acomular && IJ.Cantidad[Consumible.ID] > 1)
            {
                Objeto.GetComponentInChildren<Text>().text = IJ.Cantidad[Consumible.ID].ToString();
            }
            else
            {
                Objeto.GetComponentInChildren<Text>().text = string.Empty;

                // Stackable items whose quantity has fallen to zero or below leave the assigned
                // list here; non-stackable ones leave in UsarObjeto after a successful use.
                if (IJ.Cantidad[Consumible.ID] <= 0 && Consumible.ID > -1 && Consumible.Acomular && ID>-1)
                    IJ.BorrarObjeto(ID, tipos.Asignados, TipoPieza.Motor);
            }
        }

        if (WC != null)
        {
            // The cost is the item's Consumo minus the player's Estatus.Consumo. With Consumo 5
            // and Estatus.Consumo 2, the button unlocks at 3 energy; below that the lock shows
            // whatever the mode.
            if (WC.EnergiaActual >= Consumible.Consumo - IJ.Estatus.Consumo)
            {
                // Each mode unlocks only some power-up kinds: rival-only items stay locked in Normal
                // and Tutorial, items for yourself stay locked in Pvp.
                switch (WC.Juego)
                {
                    case TipoJuego.Normal:
                        switch (Consumible.Uso)
                        {
                            case TipoUso.Todos:
                                (transform.GetChild(0).transform.GetChild(1)).gameObject.SetActive(false);
                                break;
                            case TipoUso.Pvp:
                                (transform.GetChild(0).transform.GetChild(1)).gameObject.SetActive(true);
                                break;
                            case TipoUso.Pve:
                                (transform.GetChild(0).transform.GetChild(1)).gameObject.SetActive(false);
                                break;
                        }
                        break;
                    case TipoJuego.Pvp:
                        switch (Consumible.Uso)
                        {
                            case TipoUso.Todos:
                                (transform.GetChild(0).transform.GetChild(1)).gameObject.SetActive(false);
                                break;
                            case TipoUso.Pvp:
                                (transform.GetChild(0).transform.GetChild(1)).gameObject.SetActive(false);
                                break;
                            case TipoUso.Pve:
                                (transform.GetChild(0).transform.GetChild(1)).gameObject.SetActive(true);
                                break;
                        }
                        break;
                    case TipoJuego.Tutorial:
                        switch (Consumible.Uso)
                        {
                            case TipoUso.Todos:
                                (transform.GetChild(0).transform.GetChild(1)).gameObject.SetActive(false);
                                break;
                            case TipoUso.Pvp:
                                (transform.GetChild(0).transform.GetChild(1)).gameObject.SetActive(true);
                                break;
                            case TipoUso.Pve:
                                (transform.GetChild(0).transform.GetChild(1)).gameObject.SetActive(false);
                                break;
                        }
                        break;
                }
            }
            else
                (transform.GetChild(0).transform.GetChild(1)).gameObject.SetActive(true);
        }
        else if(transform.childCount>0)
            Candado.gameObject.SetActive(false);
        
    }

    /// <summary>
    /// Shows the quality badge only while the icon is visible. Calidad above zero shows it, tinted
    /// green, cyan or blue for 1, 2 or 3; zero or less hides it. Other positive values keep the
    /// earlier tint, and each property is written only when it differs.
    /// </summary>
    private void EfectoCalidad()
    {
        if (Objeto.activeSelf && AC != null)
        {
            if (Consumible.Calidad > 0 && !AC.gameObject.activeSelf)
                AC.gameObject.SetActive(true);
            else if (Consumible.Calidad <= 0 && AC.gameObject.activeSelf)
                AC.gameObject.SetActive(false);

            switch (Consumible.Calidad)
            {
                case 1:
                    if (AC.gameObject.GetComponent<Image>().color != Color.green)
                        AC.gameObject.GetComponent<Image>().color = Color.green;
                    break;

                case 2:
                    if (AC.gameObject.GetComponent<Image>().color != Color.cyan)
                        AC.gameObject.GetComponent<Image>().color = Color.cyan;
                    break;

                case 3:
                    if (AC.gameObject.GetComponent<Image>().color != Color.blue)
                        AC.gameObject.GetComponent<Image>().color = Color.blue;
                    break;
            }
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!Cambiar)
            return;

        // Keeping the pointer's distance from the icon's position stops the icon from jumping so
        // its pivot sits under the pointer.
        Offset = eventData.position - new Vector2(Objeto.transform.position.x, Objeto.transform.position.y);
        // Parent and size are saved so OnEndDrag can put the icon back in its slot.
        Original = Objeto.transform.parent ;
        Tamaño = new Vector2(Objeto.GetComponent<RectTransform>().rect.width, Objeto.GetComponent<RectTransform>().rect.height);
        // The icon is moved four levels up the hierarchy so it leaves the button's layout while it
        // is dragged.
        Objeto.transform.SetParent(Objeto.transform.parent.parent.parent.parent);
        Objeto.transform.position = eventData.position - Offset;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!Cambiar)
            return;

        Objeto.transform.position = eventData.position - Offset;
        // Turning raycasts off lets the pointer reach the button underneath, which then receives
        // OnDrop; OnEndDrag turns them back on.
        Objeto.GetComponent<CanvasGroup>().blocksRaycasts = false;

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!Cambiar)
            return;

        // The icon always returns to its slot, whatever the drop did, because OnDrop changes the
        // assignment and Update then reloads the icon.
        Objeto.transform.SetParent(Original);
        Objeto.transform.position = Original.transform.position;
        Objeto.GetComponent<RectTransform>().sizeDelta = Tamaño;
        Objeto.GetComponent<CanvasGroup>().blocksRaycasts = true;
    }

    public void OnDrop(PointerEventData eventData)
    {
        if (!Cambiar)
            return;

        Slots slot;
        BotonConsumible Boton;

        // A drop from a consumable slot assigns a copy of that item; a drop from another button
        // swaps the two assigned entries.
        if ((eventData.pointerDrag.GetComponent<Slots>()) != null && eventData.pointerDrag.GetComponent<Slots>().Tipo == tipos.Consumible)
        {
            slot = (eventData.pointerDrag.GetComponent<Slots>());
            // The slot's ID and type look up the dragged item, and a new Item built from it is
            // assigned to this button's ID.
            IJ.AsignarConsumible(ID, new Item(IJ.DatosObjetos(slot.ID, slot.Tipo)));
        }
        else if((Boton = eventData.pointerDrag.GetComponent<BotonConsumible>())!=null)
        {
            // Both entries are read before the call, so the inventory receives the values from
            // before the swap.
            IJ.IntercambiarAsignados(ID, Boton.ID, new Item(IJ.DatosObjetos(ID, tipos.Asignados)), new Item(IJ.DatosObjetos(Boton.ID, tipos.Asignados)));
        }
    }

    public void UsarObjeto()
    {
        // A visible lock overlay blocks use, whether it comes from too little energy or from a
        // mode that bars the item.
        if ((transform.GetChild(0).transform.GetChild(1)).gameObject.activeSelf)
            return;

        if (WC != null && WC.Ocupado())
            return;

        if (WC != null)
        {
            // Outside the tutorial uses are unlimited; in the tutorial at least one use must
            // remain.
            if (WC.Juego!=TipoJuego.Tutorial || Usos>0)
            {
                if (IJ.UsarObjeto(Consumible, ID, Consumible.Acomular) && !Consumible.Acomular && ID > -1)
                    IJ.BorrarObjeto(ID, tipos.Asignados, TipoPieza.Motor);

                if (WC.Juego == TipoJuego.Tutorial)
                {
                    Usos--;

                    // With Usos at 2, the second press empties the item here, and Update then sets
                    // ID to -1 in scenes after the first.
                    if(Usos<=0)
                    {
                        Consumible = new Item();
                        Consumible.ID = -1;
                    }
                }
            }
        }
    }
}
