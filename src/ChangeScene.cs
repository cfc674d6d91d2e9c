/*
 * Trigger zone that reacts to the first Player-tagged collider to enter it. It can spawn a
 * particle effect, then loads the named scene after a delay, using a coroutine.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
public class ChangeScene : MonoBehaviour
{
    public string nombreEscena;
    public float tiempoDeEspera = 2f;

    public ParticleSystem particulaPrefab;
    private bool activado = false;
    private void OnTriggerEnter(Collider other)
    {
        // The flag is latched, so repeated or overlapping entries start only one transition.
        if (activado) return;
        if (other.CompareTag("Player"))
        {
            activado = true;
            StartCoroutine(Cambiar());

        }
    }

    private IEnumerator Cambiar()
    {
        
        if (particulaPrefab != null)
        {
            ParticleSystem particula = Instantiate(
            particulaPrefab,
            transform.position,
            transform.rotation);
            particula.Play();
            // The particle object is kept for the effect's duration plus the longest particle
            // lifetime, so the last emitted particles can finish.
            Destroy(
            particula.gameObject,
            particula.main.duration +
            particula.main.startLifetime.constantMax);
        }
        yield return new WaitForSeconds(tiempoDeEspera);
        SceneManager.LoadScene(nombreEscena);
    }

}
