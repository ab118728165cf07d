/*
 * Moves a CharacterController from virtual joystick axes each frame, turning input into a
 * camera-relative horizontal velocity plus a vertical term, and keeps the child Animator and the
 * SonidoPJ component in step with whether the character is walking. A jump takes two steps:
 * Saltar, called from outside, records the start height and sets Saltando, and Update then pushes
 * the character up until it has climbed AlturaSalto, after which gravity takes over.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class ThidPersonController : MonoBehaviour
{
    public float MovementSpeed = 10f;
    public float VelSalto = 0.5f;
    public float AlturaSalto = 1f;
    public float IncVelocidad;

    private Transform _mainCameraTransform;
    private Transform _transform;
    private CharacterController _characterController;
    private Animator _animator;
    private SonidoPJ SPersonaje;

    /// <summary>
    /// References are fetched here, so Camera.main, a child Animator and a SonidoPJ component must
    /// already exist when the component is enabled.
    /// </summary>
    void OnEnable()
    {
        _mainCameraTransform = Camera.main.GetComponent<Transform>();
        _characterController = GetComponent<CharacterController>();
        _transform = GetComponent<Transform>();
        _animator = GetComponentInChildren<Animator>();
        SPersonaje = GetComponent<SonidoPJ>();
    }
    private bool Saltando;
    private float auxY;


    public void Update()
    {
        Vector3 DireccionMovimiento = new Vector3(CnControls.CnInputManager.GetAxis("Horizontal"), CnControls.CnInputManager.GetAxis("Vertical"));
        Vector3 Velocidad = Vector3.zero;

        // A threshold of 0.01 on the squared length acts as a dead zone of 0.1 in stick magnitude.
        if (DireccionMovimiento.sqrMagnitude > 0.01f)
        {

            Velocidad = _mainCameraTransform.TransformDirection(DireccionMovimiento);
            Velocidad.y = 0;
            Velocidad *= MovementSpeed + IncVelocidad;
            SPersonaje.Caminando = true;

            // Example: a sqrMagnitude of 0.5 gives 0.5 × 1.1 + 0.2 = 0.75, and any input past the
            // dead zone sends more than 0.21.
            _animator.SetFloat("Velocidad", DireccionMovimiento.sqrMagnitude * 1.1f + 0.2f);
            _animator.SetBool("Parado", false);
            _transform.forward = Velocidad;
        }
        else
        {
            _animator.SetBool("Parado", true);
            _animator.SetFloat("Velocidad", 0);
            SPersonaje.Caminando = false;
        }
        // While Saltando the character rises against gravity, scaled by VelSalto; otherwise gravity
        // is applied in full.
        if (Saltando)
        {
            Velocidad -= Physics.gravity * VelSalto;
        }
        else { Velocidad += Physics.gravity; }

        // The rise ends once the character stands AlturaSalto above the height saved in Saltar.
        if (transform.position.y >= auxY + AlturaSalto) { Saltando = false; }

        // Gravity enters as a fixed velocity each frame rather than an accumulated one, so falling
        // speed stays constant.
        _characterController.Move(Velocidad * Time.deltaTime);
    }

    /// <summary>
    /// Does nothing while the character is not grounded, so a jump cannot restart in mid-air.
    /// </summary>
    public void Saltar()
    {
        if (_characterController.isGrounded)
        {
            auxY = transform.position.y;
            Saltando = true;
            SPersonaje.Saltar();
        }
    }
}
