using System.Collections.Generic;
using System.Text;

// Шифровка числа Int
public static class Encryption {

    //на вход подается число Int, после преобразуется в string
    public static string CryptInt(int a) {
        StringBuilder str = new StringBuilder();
        // Zero and negative numbers produce an empty string.
        while (a > 0) {
            int mod = a;
            a /= 10;
            mod -= a * 10;
            char c = 'a';
            for (int i = mod; i > 0; i--)
                c++;
            str.Append(c);
        }
        // получена строка из букв по цифрам в обратном порядке
        int k = str.Length;
        for (int i = 0; i < str.Length; i++) {
            for (int j = k; j > 0; j--) {
                str[i]++;
            }
        }
        // каждый символ сдвинут на длину строки
        return str.ToString();
    }

    /// <summary>
    /// This undoes the shift, then reads from the last letter, which holds the most significant
    /// digit: "he" becomes "fc", then 25. Input must come from CryptInt.
    /// </summary>
    public static int UnCryptInt(string str) {
        StringBuilder s = new StringBuilder(str);
        int k = str.Length;
        for (int i = 0; i < s.Length; i++) {
            for (int j = k; j > 0; j--) {
                s[i]--;
            }
        }
        // обратный сдвиг символов на длину строки
        int res = 0;
        while (s.Length > 0) {
            int mod = 0;
            char c = s[s.Length - 1];
            while (c != 'a') {
                c--;
                mod++;
            }
            // добавление очередной цифры числа
            res = res * 10 + mod;
            if (s.Length > 1) { s.Remove(s.Length - 1, 1); }
            else { s = new StringBuilder(); }
        }
        // итоговое значение
        return res;
    }
}
