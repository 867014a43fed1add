// Stand-in for the ads service: a plain MonoBehaviour that AppBase finds or adds on its
// GameObject. No member of it is called.
using UnityEngine;

namespace TelneDor.Services.Ads
{
    public class AdsController : MonoBehaviour
    {
    }
}
