using UnityEngine;

public class SamuraiResult : ResultCollector {
}
