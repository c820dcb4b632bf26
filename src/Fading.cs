using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the fade through an Animator bool rather than animating colour itself.
/// </summary>
public class Fading : MonoBehaviour
{
    [Tooltip("Скорость затухания")]
    private float _flashSpeed;
    [Tooltip("Изображение на UI")]
    private RawImage _fadeImag;
    [Tooltip("Цвет эффекта")]
    public Color FlashColour;

    [Tooltip("Затемнение картинки")]
    public bool _darkimg;

    [Tooltip("Цвет прозрачный")]
    private Color Startcol;

    //ТЕстовая временная переменная
    public bool _testb;

    ///Переменная для остановки анимации (вызываем в мобильном флоатере)
    public bool _blakOK;

    //Затемнение
    public float _flashTime = 2f;
    //время затемнения при начале (изза волны)
    public float _flashTimeStart = 3f;
    //Время затемнения в конце(конец игры)
    public float _flashTimeEnd = 0.8f;

    //Время для мелькания миукла
    public float _timeUp = 0;
    public float _timeoff;

    public bool _cler;


   [Tooltip("Аниматор")]
    private Animator _anim;

    //Всключаем остюбражение в начале сцены
    void Start()
    {
        // The RawImage and Animator must be on this same object. Foff and FOn throw if they run
        // before Start has cached _anim.
        _fadeImag = GetComponent<RawImage>();
        _anim = GetComponent<Animator>();

    }

    /// <summary>
    /// Выключаем UI
    /// </summary>
    public void Foff()
    {
        // "ONOFF" must match the Animator parameter name exactly. This class only sets the flag,
        // and the controller's transitions do the fading.
        _anim.SetBool("ONOFF", false);
    }
    /// <summary>
    /// включаем UI
    /// </summary>
    public void FOn()
    {
        _anim.SetBool("ONOFF", true);
    }

    /// <summary>
    /// Эффект всречания
    /// </summary>
    /// <param name="_tmzaderjka">Время затемнения при всречении</param>
    public void FadeWstart(float _tmzaderjka)
    {
        // Only stores colour, time and the dark flag. The given time replaces the 2f default in
        // _flashTime.
        FlashColour = Color.cyan;
        _flashTime = _tmzaderjka;
        _darkimg = true;
    }
}
