/*
 * Queues messages and shows them one at a time. The first message starts the coroutine, which
 * shows the front of the queue for TOAST_TIME seconds, then dequeues it and moves on until the
 * queue is empty.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Shows short messages one after another, each for TOAST_TIME seconds.
/// </summary>
public class ToastManager : MonoBehaviour
{
    public TextMeshProUGUI txt_toast;

    private static readonly float TOAST_TIME = 2.5f;

    private Queue<string> p_queue = new Queue<string>();

    void Start()
    {
        txt_toast.gameObject.SetActive(false);
    }

    public void ShowToast(string text)
    {
        p_queue.Enqueue(text);
        // A count of 1 means the queue was empty, so no coroutine is running; later messages are
        // picked up by the running loop.
        if (p_queue.Count == 1)
        {
            StartCoroutine(ShowInTurn());
        }
    }

    IEnumerator ShowInTurn()
    {
        while (p_queue.Count > 0)
        {
            txt_toast.text = p_queue.Peek();
            txt_toast.gameObject.SetActive(true);
            yield return new WaitForSeconds(TOAST_TIME);
            // Dequeuing only after the wait keeps the count at 1 or more while a message shows,
            // which the check in ShowToast relies on.
            p_queue.Dequeue();
        }
        txt_toast.gameObject.SetActive(false);
    }
}
