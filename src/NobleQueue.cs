using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.UI;

/// <summary>
/// Keeps a noble line split across two child containers, the first FRONTSIZE entries in
/// QueueFrontHalf and the rest in QueueBackHalf; overall index i maps to front child i when i &lt;
/// FRONTSIZE, else back child i - FRONTSIZE.
/// </summary>
public class NobleQueue : MonoBehaviour
{
    private const int FRONTSIZE = 6;
    private const int BACKSIZE = 6;
    [SerializeField] protected GameObject QueueFrontHalf;
    [SerializeField] protected GameObject QueueBackHalf;
    [SerializeField] protected GameObject boardReferences;
    [SerializeField] protected GameObject gameLogic;

    public bool busy = false;

    bool gameEnded = false;

    public int from;
    public int to;

    private static System.Random rng = new System.Random();

    // Start is called before the first frame update
    void Start()
    {
      boardReferences = GameObject.Find("BoardReferences");
      gameLogic = GameObject.Find("GameLogic");
    }

    // Update is called once per frame
    void Update()
    {
      //list updater
      if (QueueFrontHalf.transform.childCount < FRONTSIZE &&
      QueueBackHalf.transform.childCount > 0 && !busy)
      {
        //assign temp gameobjects
        while (QueueFrontHalf.transform.childCount < FRONTSIZE &&
        QueueBackHalf.transform.childCount > 0 )
        {
          // The back half's first child is its head, so the front is topped up in queue order
          // until it holds FRONTSIZE or the back is empty.
          var tempA = QueueBackHalf.transform.GetChild(0);
          tempA.SetParent(QueueFrontHalf.transform);
          tempA.SetSiblingIndex(QueueFrontHalf.transform.childCount);
        }
      }

      // An empty front after refilling means the back is empty too, so the whole line is gone.
      if (QueueFrontHalf.transform.childCount == 0)
      {
        // On day 3 EndDay runs once only, guarded by gameEnded; on earlier days it runs every
        // frame the front stays empty.
        if (!gameEnded && gameLogic.GetComponent<GameLogic>().day == 3)
        {
          gameEnded = true;
          gameLogic.GetComponent<GameLogic>().EndDay();
        }
        else if(gameLogic.GetComponent<GameLogic>().day < 3)
        {
          //if front half is empty, end the day
          gameLogic.GetComponent<GameLogic>().EndDay();
        }
      }
    }

    /// <summary>
    /// Counts across both halves in order, so a card third in the back half returns FRONTSIZE + 2;
    /// returns -1 when the card is not in either half.
    /// </summary>
    public int GetOverallIndex(GameObject card)
    {
      int i = 0;
      foreach (Transform child in transform)
      {
        foreach(Transform ca in child)
        {
          if (ca == card.transform)
          {
            return i;
          }
          i++;
        }
      }
      return -1;
    }

    public int GetNobleCount()
	{
      int i = 0;
      foreach (Transform child in transform)
      {
        i += child.childCount;
      }
      return i;
	}

    /// <summary>
    /// Relies on every noble carrying a Button; a child without one throws here and in the other
    /// highlight methods.
    /// </summary>
    public void HighlightAll()
    {
      foreach (Transform child in transform)
      {
        foreach (Transform ca in child)
        {
          ca.transform.GetComponent<Button>().interactable = true;
        }
      }
    }

    public void UnhighlightAll()
		{
      foreach (Transform child in transform)
      {
        foreach (Transform ca in child)
        {
          ca.GetComponent<Button>().interactable = false;
        }
      }
		}

    public void HighlightColor(GenericNoble.Color color)
    {
      foreach (Transform child in transform)
      {
        foreach (Transform ca in child)
        {
          if (ca.gameObject.GetComponent<GenericNoble>().cardColor == color)
          {
            ca.transform.GetComponent<Button>().interactable = true;
          }
        }
      }
    }

    /// <summary>
    /// Highlights from fromIdx to the last noble inclusive, re-reading the count each pass.
    /// </summary>
    public void HighlightFromIdx(int fromIdx)
		{
      for (int i = fromIdx; i < GetNobleCount(); i++)
			{
        if (i < FRONTSIZE)
				{
          transform.GetChild(0).GetChild(i).gameObject.GetComponent<Button>().interactable = true;
        }
        else
				{
          transform.GetChild(1).GetChild(i - FRONTSIZE).gameObject.GetComponent<Button>().interactable = true;
        }
			}
		}

    /// <summary>
    /// toIdx is exclusive, unlike HighlightFromTo where both ends are included.
    /// </summary>
    public void HighlightToIdx(int toIdx)
    {
      for (int i = 0; i < toIdx; i++)
      {
        if (i < FRONTSIZE)
        {
          transform.GetChild(0).GetChild(i).gameObject.GetComponent<Button>().interactable = true;
        }
        else
        {
          transform.GetChild(1).GetChild(i - FRONTSIZE).gameObject.GetComponent<Button>().interactable = true;
        }
      }
    }

    public void HighlightFromTo(int fromIdx, int toIdx)
		{
      for (int i = fromIdx; i <= toIdx; i++)
			{
        if (i < FRONTSIZE)
        {
          transform.GetChild(0).GetChild(i).gameObject.GetComponent<Button>().interactable = true;
        }
        else
        {
          transform.GetChild(1).GetChild(i - FRONTSIZE).gameObject.GetComponent<Button>().interactable = true;
        }
      }
		}

    public void HighlightName(string cardName)
    {
      foreach (Transform child in transform)
      {
        foreach (Transform ca in child)
        {
          Debug.Log(cardName + ca.gameObject.GetComponent<GenericNoble>().cardName);
          if (ca.gameObject.GetComponent<GenericNoble>().cardName == cardName)
          {
            ca.transform.GetComponent<Button>().interactable = true;
          }
        }
      }
    }

    /// <summary>
    /// True only at exactly FRONTSIZE; the front can briefly hold more after a move across the
    /// halves.
    /// </summary>
    public bool IsFrontHalfFull()
    {
      return QueueFrontHalf.transform.childCount == FRONTSIZE;
    }

    // adds the noble card to the front half if it has room, otherwise to the back half
    public void AddNobleToLine(GameObject nobleToAdd)
    {
      if (IsFrontHalfFull() == false)
      {
        nobleToAdd.transform.SetParent(QueueFrontHalf.transform);
      }
      else
      {
        nobleToAdd.transform.SetParent(QueueBackHalf.transform);
      }
    }

    /// <summary>
    /// When the front is full its last noble is pushed to the head of the back half first, so the
    /// line keeps its order behind the inserted card. No noble (an empty deck's draw) adds nothing.
    /// </summary>
    public void AddNobleAt(GameObject nobleToAdd, int index)
    {
      if (nobleToAdd == null)
      {
        return;
      }
      if (index < FRONTSIZE)
      {
        //make room in frontHalf
        if (IsFrontHalfFull())
        {
          var temp = QueueFrontHalf.transform.GetChild(FRONTSIZE - 1).gameObject;
          temp.transform.SetParent(QueueBackHalf.transform);
          temp.transform.SetSiblingIndex(0);
        }
        nobleToAdd.transform.SetParent(QueueFrontHalf.transform);
        nobleToAdd.transform.SetSiblingIndex(index);
      }
      else
      {
        nobleToAdd.transform.SetParent(QueueBackHalf.transform);
        nobleToAdd.transform.SetSiblingIndex(index - FRONTSIZE);
      }
    }


    //moves a noble in the queue from position x to position y
    public void MoveNobleFromTo(int fromIndex, int toIndex)
    {
      from = fromIndex;
      to = toIndex;
      if (fromIndex < FRONTSIZE && toIndex < FRONTSIZE)
      {
        GameObject childOfInterest = QueueFrontHalf.transform.GetChild(fromIndex).gameObject;
        childOfInterest.transform.SetSiblingIndex(toIndex);
        return;
      }
      else if (fromIndex < FRONTSIZE && toIndex >= FRONTSIZE)
      {
        GameObject childOfInterest = QueueFrontHalf.transform.GetChild(fromIndex).gameObject;

        //set tail of front half/head of back half as child of front half at idx tail+1

        GameObject childOfInterest2 = QueueBackHalf.transform.GetChild(0).gameObject;
        childOfInterest2.transform.SetParent(QueueFrontHalf.transform);
        // FRONTSIZE is past the end while the moved card is still a child, placing the pulled
        // noble last.
        childOfInterest2.transform.SetSiblingIndex(FRONTSIZE);

        childOfInterest.transform.SetParent(QueueBackHalf.transform);
        childOfInterest.transform.SetSiblingIndex(toIndex - FRONTSIZE);
      }
      else if (fromIndex >= FRONTSIZE && toIndex < FRONTSIZE)
      {
        GameObject childOfInterest = QueueBackHalf.transform.GetChild(fromIndex - FRONTSIZE).gameObject;
        GameObject childOfInterest2 = QueueFrontHalf.transform.GetChild(FRONTSIZE-1).gameObject;

        //move tail of front half to head of back half
        childOfInterest2.transform.SetParent(QueueBackHalf.transform);
        childOfInterest2.transform.SetSiblingIndex(0);

        childOfInterest.transform.SetParent(QueueFrontHalf.transform);
        childOfInterest.transform.SetSiblingIndex(toIndex);
      }
      else
      {
        GameObject childOfInterest = QueueBackHalf.transform.GetChild(fromIndex - FRONTSIZE).gameObject;
        childOfInterest.transform.SetSiblingIndex(toIndex - FRONTSIZE);
      }
    }

    /// <summary>
    /// Positions count from 0 across both halves, as in MoveNobleFromTo.
    /// </summary>
    public void SwitchNobles(int fromIndex, int toIndex)
    {
      if (fromIndex >= 0 && toIndex <= 17)
      {
          // Both cards are fetched before either moves, since the first SetSiblingIndex shifts the
          // others' positions.
          if (fromIndex < FRONTSIZE && toIndex < FRONTSIZE)
          {
            GameObject childOfInterest1 = QueueFrontHalf.transform.GetChild(fromIndex).gameObject;
            GameObject childOfInterest2 = QueueFrontHalf.transform.GetChild(toIndex).gameObject;
            childOfInterest1.transform.SetSiblingIndex(toIndex);
            childOfInterest2.transform.SetSiblingIndex(fromIndex);
            return;
          }
          else if (fromIndex < FRONTSIZE && toIndex >= FRONTSIZE)
          {
            GameObject childOfInterest1 = QueueFrontHalf.transform.GetChild(fromIndex).gameObject;
            GameObject childOfInterest2 = QueueBackHalf.transform.GetChild(toIndex - FRONTSIZE).gameObject;
            childOfInterest2.transform.SetParent(QueueFrontHalf.transform);
            childOfInterest2.transform.SetSiblingIndex(fromIndex);

            childOfInterest1.transform.SetParent(QueueBackHalf.transform);
            childOfInterest1.transform.SetSiblingIndex(toIndex - FRONTSIZE);
          }
          else if (fromIndex >= FRONTSIZE && toIndex < FRONTSIZE)
          {
            GameObject childOfInterest1 = QueueBackHalf.transform.GetChild(fromIndex - FRONTSIZE).gameObject;
            GameObject childOfInterest2 = QueueFrontHalf.transform.GetChild(toIndex).gameObject;
            childOfInterest2.transform.SetParent(QueueBackHalf.transform);
            childOfInterest2.transform.SetSiblingIndex(fromIndex - FRONTSIZE);

            childOfInterest1.transform.SetParent(QueueFrontHalf.transform);
            childOfInterest1.transform.SetSiblingIndex(toIndex);
          }
          else
          {
            GameObject childOfInterest1 = QueueBackHalf.transform.GetChild(fromIndex - FRONTSIZE).gameObject;
            GameObject childOfInterest2 = QueueBackHalf.transform.GetChild(toIndex - FRONTSIZE).gameObject;
            childOfInterest1.transform.SetSiblingIndex(toIndex - FRONTSIZE);
            childOfInterest2.transform.SetSiblingIndex(fromIndex - FRONTSIZE);
          }    
      }  
    }


    // randomize the range of nobles in the queue; a range past the end of the line stops at its end
    public void RandomizeRange(int fromIndex, int toIndex)
    {
      toIndex = Mathf.Min(toIndex, GetNobleCount() - 1);
      GameObject temp = null;
      int range = toIndex - fromIndex;
      int frontChildren = 0;
      int backChildren = 0;

      for (int i = fromIndex; i <= toIndex; i++)
			{
        if (i < FRONTSIZE)
				{
          frontChildren++;
          // The noble leaves its half, so the next one to take moves up to the same position.
          temp = QueueFrontHalf.transform.GetChild(fromIndex).gameObject;
          temp.transform.SetParent(transform);
        }
				else if (i >= FRONTSIZE)
				{
          backChildren++;
          temp = QueueBackHalf.transform.GetChild(Mathf.Max(fromIndex, FRONTSIZE) - FRONTSIZE).gameObject;
          temp.transform.SetParent(transform);
        }
      }

      // The reparented cards start at child index 2, after the two half containers; each pass
      // swaps position j with a random one at or after it.
      for (int j = 2; j < range + 2; j++)
      {
        GameObject tempA = transform.GetChild(j).gameObject;
        var index = Random.Range(j, transform.childCount);
        GameObject tempB = transform.GetChild(index).gameObject;
        tempA.transform.SetSiblingIndex(index);
        tempB.transform.SetSiblingIndex(j);
      }

      // Each put-back takes the card at child index 2 out again, and puts it where a card was
      // taken from.
      for (int i = 0; i < frontChildren; i ++)
			{
        temp = transform.GetChild(2).gameObject;
        temp.transform.SetParent(QueueFrontHalf.transform);
        temp.transform.SetSiblingIndex(fromIndex + i);
      }

      for (int i = 0; i < backChildren; i++)
			{
        temp = transform.GetChild(2).gameObject;
        temp.transform.SetParent(QueueBackHalf.transform);
        temp.transform.SetSiblingIndex(Mathf.Max(fromIndex, FRONTSIZE) - FRONTSIZE + i);
      }
    }

    // destroys the noble at the given index
    public void DiscardNoble(int index)
    {
      if (index < FRONTSIZE)
			{
        // GetChild throws on a bad index rather than returning null, so this check never skips.
        if (QueueFrontHalf.transform.GetChild(index) != null)
        {
          // Destroy takes effect at the end of the frame, so the noble still counts as a child
          // until then.
          Destroy(QueueFrontHalf.transform.GetChild(index).gameObject);
        }
      }
      else
			{
        Destroy(QueueBackHalf.transform.GetChild(index - FRONTSIZE).gameObject);
			}

    }

    /// <summary>
    /// Matches the GameObject name, not GenericNoble.cardName as HighlightName does.
    /// </summary>
    public bool HasCardNamed(string name)
		{
      for (int i = 0; i < FRONTSIZE && i < QueueFrontHalf.transform.childCount; i++)
			{
        if(QueueFrontHalf.transform.GetChild(i).name == name)
				{
          return true;
				}
			}
      for (int i = 0; i < BACKSIZE && i < QueueBackHalf.transform.childCount; i++)
			{
        if (QueueBackHalf.transform.GetChild(i).name == name)
        {
          return true;
        }
      }

      return false;
		}

    /// <summary>
    /// The children are destroyed at frame end, so counts stay unchanged until then.
    /// </summary>
    public void ClearQueue()
    {
      foreach (Transform child in QueueFrontHalf.transform)
      {
        Destroy(child.gameObject);
      }
      foreach (Transform child in QueueBackHalf.transform)
      {
        Destroy(child.gameObject);
      }
    }
    

    /// <summary>
    /// The line goes back into the noble deck, the deck is shuffled, and a line of the same size
    /// is dealt again.
    /// </summary>
    public void ShuffleLineIntoDeck()
    {
      NobleDeck deck = boardReferences.GetComponent<BoardReferences>().nobleDeck.GetComponent<NobleDeck>();
      int count = GetNobleCount();
      foreach (Transform child in transform)
      {
        // Taken from the front one at a time, since each reparent shifts the half's indices.
        while (child.childCount > 0)
        {
          Transform ca = child.GetChild(0);
          ca.SetParent(deck.transform);
          ca.localScale = new Vector3(0, 0, 0);
        }
      }
      deck.Shuffle();
      for (int i = 0; i < count; i++)
      {
        deck.DealTopNobleToQueue();
      }
    }


    /// <summary>
    /// The front noble moves to the head of the player's score pile; the front is refilled on the
    /// next unblocked Update. An empty line gives nothing.
    /// </summary>
    public void PlayerKillNoble()
    {
      if (QueueFrontHalf.transform.childCount == 0)
      {
        return;
      }
      Transform temp = QueueFrontHalf.transform.GetChild(0);  // add them to players pile
      Transform pile = boardReferences.GetComponent<BoardReferences>().playerScorePile.transform;
      temp.SetParent(pile);
      temp.SetSiblingIndex(0);
      temp.gameObject.GetComponent<GenericNoble>().Collect();
    }

    // add the noble to the pile of the player that killed them; an empty line gives nothing
    public void OpponentKillNoble()
    {
      if (QueueFrontHalf.transform.childCount == 0)
      {
        return;
      }
      Transform temp = QueueFrontHalf.transform.GetChild(0);  // add them to players pile
      Transform pile = boardReferences.GetComponent<BoardReferences>().oppScorePile.transform;
      temp.SetParent(pile);
      temp.SetSiblingIndex(0);
      temp.gameObject.GetComponent<GenericNoble>().Collected();
    }

    /// <summary>
    /// Throws when the front half is empty.
    /// </summary>
    public bool UnpopularJudgeAtFront()
		{
      return QueueFrontHalf.transform.GetChild(0).gameObject.GetComponent<GenericNoble>().cardName == "UnpopularJudge";
    }

    /// <summary>
    /// Names in queue order, each followed by a space, including a trailing one.
    /// </summary>
    public string GetQueueOrder()
    {
      string str = string.Empty;
      foreach (Transform child in transform)
      {
        foreach (Transform ca in child)
        {
          str += ca.name + " ";
        }
      }
      return str;
    }
}
