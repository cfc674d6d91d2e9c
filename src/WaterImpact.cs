/*
 * Splash effect for a water trigger. When a collider with a rigidbody enters, particles play at
 * the contact point and the water material is tinted for splashDuration seconds. After that,
 * Update restores the colours read at Start.
 */
using UnityEngine;

public class WaterImpact : MonoBehaviour
{
    public ParticleSystem splashParticles;
    public Renderer waterRenderer;
    public Color splashColor = new Color(0.5f, 0.7f, 1f, 1f);
    public float splashDuration = 0.5f;
    
    private Material waterMaterial;
    private Color originalShallowColor;
    private Color originalDeepColor;
    private float splashTimer = 0f;
    private bool isSplashing = false;
    
    void Start()
    {
        if (waterRenderer != null)
        {
            // Renderer.material gives this renderer its own material instance, so tinting leaves
            // other renderers sharing the asset unchanged.
            waterMaterial = waterRenderer.material;
            originalShallowColor = waterMaterial.GetColor("_ShallowColor");
            originalDeepColor = waterMaterial.GetColor("_DeepColor");
        }
    }
    
    void OnTriggerEnter(Collider other)
    {
        if (other.attachedRigidbody != null)
        {
            // Activar particulas de salpicadura
            if (splashParticles != null)
            {
                // Uses the closest point on the entering collider to the water object's origin.
                splashParticles.transform.position = other.ClosestPoint(transform.position);
                splashParticles.Play();
            }
            
            //Visual del agua en zona de contacto
            if (waterMaterial != null && !isSplashing)
            {
                // A splash already running is neither re-tinted nor extended by further hits.
                waterMaterial.SetColor("_ShallowColor", splashColor);
                // Multiplying a Color also scales alpha, giving (0.25, 0.35, 0.5, 0.5) for the
                // default colour.
                waterMaterial.SetColor("_DeepColor", splashColor * 0.5f);
                isSplashing = true;
                splashTimer = splashDuration;
            }
        }
    }
    
    void Update()
    {
        if (isSplashing)
        {
            splashTimer -= Time.deltaTime;
            //Agua regresa al Color Original
            if (splashTimer <= 0)
            {
                waterMaterial.SetColor("_ShallowColor", originalShallowColor);
                waterMaterial.SetColor("_DeepColor", originalDeepColor);
                isSplashing = false;
            }
        }
    }
}
