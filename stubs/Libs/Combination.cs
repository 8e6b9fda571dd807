// Stands in for the classic Combination class (k-of-n combinations of indexes 0..n-1 in lexicographic order).
public class Combination {
	readonly int n;
	readonly int k;
	readonly int[] data;

	/// <summary>The first combination: 0, 1, ..., k-1.</summary>
	public Combination(int n, int k) {
		this.n = n;
		this.k = k;
		data = new int[k];
		for (int i = 0; i < k; i++) data[i] = i;
	}

	Combination(int n, int[] data) {
		this.n = n;
		k = data.Length;
		this.data = data;
	}

	/// <summary>The next combination in lexicographic order, null after the last.</summary>
	public Combination Successor() {
		if (data[0] == n - k) return null;
		int[] next = (int[])data.Clone();
		int i = k - 1;
		while (i > 0 && next[i] == n - k + i) i--;
		next[i]++;
		for (int j = i + 1; j < k; j++) next[j] = next[j - 1] + 1;
		return new Combination(n, next);
	}

	/// <summary>The elements of items picked by this combination's indexes.</summary>
	public string[] ApplyTo(string[] items) {
		string[] result = new string[k];
		for (int i = 0; i < k; i++) result[i] = items[data[i]];
		return result;
	}
}
