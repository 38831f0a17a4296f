/*
 * Plays the game's sound effects through one AudioSource on the same object, each public method
 * firing one clip with PlayOneShot so sounds can overlap. Most methods choose a random volume
 * between a pair of limits, and Splursh and Plash also choose one of three clips at random. Start
 * must run before any method is called, since it fetches the source.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {
    // Chaque son sera mis dans le script en public
    public AudioClip pop, depense, caisse, clic, flap, fireworks, opera ,splursh1, splursh2, splursh3, plash1, plash2, plash3, win, win10;

    // La source du son
    private AudioSource source;

    // Valeurs sonore
    private float volLow = 0.7f;
    /// <summary>
    /// Volume limits in pairs; each method passes its pair to Random.Range, which returns a value
    /// between the two whichever is larger, e.g. Pop plays between 0.7 and 1.
    /// </summary>
    private float volHigh = 1f;
    private float volLowMid = .5f;
    private float volHighMid = 0.7f;
    private float volLowMoy = 0.2f;
    private float volHighMoy = 0.4f;
    private float volLowBas = .1f;
    private float volHighBas = 0.2f;

    void Start() {
      // La source de l'inspecteur devient le script pour etre appelé par d'autres script
      source = GetComponent<AudioSource>();
    }

// Chaque fonction pour appeler le son souhaité
    public void Pop() {
        float vol = Random.Range(volHigh, volLow);
        source.PlayOneShot(pop, vol);
    }

    public void Depense() {
        float vol = Random.Range(volHigh, volLow);
        source.PlayOneShot(depense, vol);
    }

    public void Gagne() {
        float vol = Random.Range(volHigh, volLow);
        source.PlayOneShot(caisse, vol);
    }
    
    public void Clic() {
        float vol = Random.Range(volHigh, volLow);
        source.PlayOneShot(clic, vol);
    }

    public void Trophee() {
        // Two clips start at once, the music at 0.5, quieter than the fireworks at full volume.
        source.PlayOneShot(opera, .5f);
        source.PlayOneShot(fireworks, 1f);
    }

    public void Flap() {
        float vol = Random.Range(volHighBas, volLowBas);
        source.PlayOneShot(flap, vol);       
    }

    public void Win() {
        float vol = Random.Range(volHighMid, volLowMid);
        source.PlayOneShot(win, vol);       
    }

    public void Win10() {
        float vol = Random.Range(volHighMid, volLowMid);
        source.PlayOneShot(win10, vol);       
    }

    public void Splursh() {
        // Switch case pour choisir au hasard un des sons d'eclatement
        AudioClip splursh = null;
        
        // Integer Random.Range excludes its upper bound, so it yields 1, 2 or 3 and one case
        // always replaces the null.
        switch(Random.Range(1, 4)) {
             case 1: splursh = splursh1; break;
             case 2: splursh = splursh2; break;
             case 3: splursh = splursh3; break;
        }

        float vol = Random.Range(volHigh, volLow);
        source.PlayOneShot(splursh, vol);       
    }
    
    public void Plash() {
        AudioClip plash = null;
        
        switch(Random.Range(1, 4)) {
             case 1: plash = plash1; break;
             case 2: plash = plash2; break;
             case 3: plash = plash3; break;
        }

        float vol = Random.Range(volHighBas, volLowBas);
        source.PlayOneShot(plash, vol);       
    }
}
