using System.Collections.Generic;
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{ 
    public class PropsAltar : MonoBehaviour
    {
        public List<SpriteRenderer> runes;//rødderne i templerne
        public float lerpSpeed;//hastighed under lerp

        private Color curColor;
        private Color targetColor;//fade inde og ude

        private void OnTriggerEnter2D(Collider2D other)
        {
            targetColor = new Color(1, 1, 1, 1);//hvis player går ind i triggeren så er runerne helt synlige (1)
        }
        private void OnTriggerExit2D(Collider2D other)
        {
            targetColor = new Color(1, 1, 1, 0);//hvis player går ud af triggeren så er runerne helt usynlige (0)
        }

        private void Update()
        {
            curColor = Color.Lerp(curColor, targetColor, lerpSpeed * Time.deltaTime);
            foreach (var rune in runes)//så længe at der er rødder i templet farv dem smooth
            {
                rune.color = curColor;//rødderne farv bliver sat til den værdi som er sat i curColor
            }
        }
    }
}
