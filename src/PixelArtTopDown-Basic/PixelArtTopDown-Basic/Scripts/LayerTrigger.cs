using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
	public class LayerTrigger : MonoBehaviour 
	{
		public string layer;
		public string sortingLayer;

		private void OnTriggerExit2D(Collider2D other)
		{
            other.gameObject.layer = LayerMask.NameToLayer(layer); //hvis man går ud af et triggerområde (bygning) så ændre layer til detail
            other.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = sortingLayer; //rox sortinglayer til detail (so rox kommer rykke sig)

			var childrenSr = other.gameObject.GetComponentsInChildren<SpriteRenderer>();//gender dette for alle rox i den nuværende area
			foreach (var renderer in childrenSr)//gør dette for hver rox i arraeen
			{
				renderer.sortingLayerName = sortingLayer;//det sortinglayer som er sat i inspector (detail) sortinglayer gør at de ikke skubber players
			}
		}
	}
}
