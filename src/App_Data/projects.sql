CREATE TABLE userdata (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    name TEXT,
    username TEXT,
    email TEXT,
    city TEXT,
    password TEXT
);
CREATE TABLE Projects (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    title TEXT,
    category TEXT,
    description TEXT,
    features TEXT,
    benefits TEXT,
    date TEXT,
    vote INTEGER NOT NULL DEFAULT 0,
    username TEXT
);
CREATE TABLE comment (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    comment TEXT,
    code TEXT,
    username TEXT
);
