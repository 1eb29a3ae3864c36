using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A stack of screens: only the top one shows, with its Title and SubTitle in the header. The
/// header's back button returns to the screen below.
/// </summary>
public class NavigationController : MonoBehaviour
{
    [SerializeField] Text txtTitle;
    [SerializeField] Text txtSubTitle;
    [SerializeField] GameObject backButton;

    private Stack<ViewController> views = new Stack<ViewController>();

    public void Push(ViewController view)
    {
        if (views.Count > 0)
        {
            views.Peek().gameObject.SetActive(false);
        }
        views.Push(view);
        view.gameObject.SetActive(true);
        UpdateHeader();
    }

    public void OnPressBackButton()
    {
        if (views.Count < 2)
        {
            return;
        }
        views.Pop().gameObject.SetActive(false);
        views.Peek().gameObject.SetActive(true);
        UpdateHeader();
    }

    void UpdateHeader()
    {
        ViewController top = views.Peek();
        txtTitle.text = top.Title;
        txtSubTitle.text = top.SubTitle;
        backButton.SetActive(views.Count > 1);
    }
}
