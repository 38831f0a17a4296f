/*
 * Supplies translated shop labels. Each public method takes a UI Text and writes its message in
 * the language stored in the Sauvegarde on the same GameObject, choosing among "EN", "FR" and
 * "ES". Any other code matches no case, so the Text keeps whatever it already showed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Languages : MonoBehaviour
{
    private Sauvegarde svg;
    // Start is called before the first frame update
    void Start()
    {
        // Only this GameObject is searched, so the component must sit beside Sauvegarde, and Start
        // must run before any method is called.
        svg = GetComponent<Sauvegarde>();
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// The switch compares codes exactly, so "en" in lower case matches no case and changes
    /// nothing.
    /// </summary>
    public void Owned(Text objet)
    {
        switch(svg.Langue)
        {
            case "EN":
                objet.text = "Owned";
                break;

            case "FR":
                objet.text = "Acheté";
                break;

            case "ES":
                objet.text = "Comprado";
                break;
        }
    }
        public void Multiplier1(Text objet)
    {
        switch (svg.Langue)
        {
            case "EN":
                objet.text = "Earn X2 money!";
                break;

            case "FR":
                objet.text = "2X plus de pièces !";
                break;

            case "ES":
                objet.text = "Ganar dinero X2";
                break;
        }
    }
    public void Multiplier2(Text objet)
    {
        switch (svg.Langue)
        {
            case "EN":
                objet.text = "Earn X3 money!";
                break;

            case "FR":
                objet.text = "3X plus de pièces !";
                break;

            case "ES":
                objet.text = "Ganar dinero X3";
                break;
        }
    }
    public void Multiplier3(Text objet)
    {
        switch (svg.Langue)
        {
            case "EN":
                objet.text = "Earn X4 money!";
                break;

            case "FR":
                objet.text = "4X plus de pièces !";
                break;

            case "ES":
                objet.text = "Ganar dinero X4";
                break;
        }
    }
    /// <summary>
    /// Writes an equality rather than an "Earn" offer, though it names the same X4 as Multiplier3.
    /// </summary>
    public void Multiplier4(Text objet)
    {
        switch (svg.Langue)
        {
            case "EN":
                objet.text = "Money = X4 ";
                break;

            case "FR":
                objet.text = "Pièces = X4";
                break;

            case "ES":
                objet.text = "Dinero = X4";
                break;
        }
    }
    public void AlreadyOwn(Text objet)
    {
        switch (svg.Langue)
        {
            case "EN":
                objet.text = "You already own this item";
                break;

            case "FR":
                objet.text = "Objet déjà acheté";
                break;

            case "ES":
                objet.text = "Ya tiene este elemento";
                break;
        }
    }
    /// <summary>
    /// Same pattern: one fixed message per supported code.
    /// </summary>
    public void MaxItemreached(Text objet)
    {
        switch (svg.Langue)
        {
            case "EN":
                objet.text = "Max number of items reached";
                break;

            case "FR":
                objet.text = "Nombre maximum atteint";
                break;

            case "ES":
                objet.text = "Número máximo alcanzado";
                break;
        }
    }
}
