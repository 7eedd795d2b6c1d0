public enum CheckpointItemType {
	Checkpoint
}
