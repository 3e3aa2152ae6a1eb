public enum InputAction { Left, Right }
