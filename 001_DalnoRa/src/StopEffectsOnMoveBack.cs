using UnityEngine;

/// <summary>
/// Put on an effect that outlives its tile: a move back stops the effect and removes it.
/// </summary>
public class StopEffectsOnMoveBack : MonoBehaviour
{
    private void OnEnable()
    {
        GameScreen.OnMoveBackButtonClick += GameScreenOnOnMoveBackButtonClick;
    }

    private void OnDisable()
    {
        GameScreen.OnMoveBackButtonClick -= GameScreenOnOnMoveBackButtonClick;
    }

    private void GameScreenOnOnMoveBackButtonClick()
    {
        GetComponent<ParticleSystem>().Stop();
        Destroy(gameObject);
    }
}
